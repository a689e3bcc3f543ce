/*
 * Implements ISiteUsageAnalysisTool for a single SPWeb, with a comparer that orders SortHelper
 * records.
 */
using System.Collections.Generic;

using Microsoft.SharePoint;
using Ralmeno.Common;

namespace Ralmeno.Sms
{
	#region Class

	internal partial class WebUsageAnalysisTool : ISiteUsageAnalysisTool
	{
		#region Fields
		private SPWeb mWeb;
		private static EvtaBex mLog;
		#endregion

		#region My compare class
		internal class MyCompare : IComparer<SortHelper>
		{
			/// <summary>
			/// Orders by sortValue, highest first. Ties return 0, so an unstable sort such as
			/// List.Sort may reorder tied records, while origPlace still holds each record's stored
			/// int.
			/// </summary>
			public int Compare(SortHelper x, SortHelper y)
			{
				if (x.sortValue > y.sortValue)
					return -1;

				if (x.sortValue == y.sortValue)
					return 0;

				return 1;
			}
		}
		#endregion

		#region Class helpers
		internal class SortHelper
		{
			public int origPlace;
			public uint sortValue;
		}
		#endregion
	}
	#endregion
}

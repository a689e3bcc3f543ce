/*
 * Implements ISiteUsageAnalysisTool for a site collection, holding its SPSite and a
 * WebUsageAnalysisTool.
 */
using System;
using System.Collections.Generic;

using Microsoft.SharePoint;
using Ralmeno.Common;

namespace Ralmeno.Sms
{
	#region Class

	internal partial class SiteCollectionUsageAnalysisTool : ISiteUsageAnalysisTool
	{
		#region Fields

		private SPSite mSite;
		private WebUsageAnalysisTool mWebAnalysis;
		private static EvtaBex mLog;
		#endregion

		internal class MyCompare : IComparer<AnalysisTopStruct>
		{
			/// <summary>
			/// Sorts by AllHits parsed as int, highest first: comparing 12 with 7 gives -1, so 12
			/// comes first. Non-numeric text throws FormatException.
			/// </summary>
			public int Compare(AnalysisTopStruct x, AnalysisTopStruct y)
			{
				if (Convert.ToInt32(x.AllHits) > Convert.ToInt32(y.AllHits))
					return -1;

				if (Convert.ToInt32(x.AllHits) == Convert.ToInt32(y.AllHits))
					return 0;

				return 1;
			}
		}
	}
	#endregion
}

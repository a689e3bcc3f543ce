using System.Collections.Generic;
using Microsoft.SharePoint;
using Ralmeno.Common;

namespace RalmeNo.Migrator
{
    /// <summary>
    /// List的类型类
    /// </summary>
	[AveVersion("$Revision: 103701 $")]
	public class ListType
	{
		/// <summary>
		/// Site
		/// </summary>
        public SPSite mSite;

		/// <summary>
		/// Web
		/// </summary>
		public SPWeb mWeb;

		/// <summary>
		/// List
		/// </summary>
		public SPList mList;

		/// <summary>
		/// Logger
		/// </summary>
		private static EvtaBex mLog;
	}
}

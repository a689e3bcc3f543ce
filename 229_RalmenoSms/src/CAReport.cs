/*
 * Holds the state for a report run: an XML document, size and depth settings, usage queries and
 * column positions. Progress is kept in a static field shared by every instance.
 */
using System;

using System.Xml;

using Ralmeno.CommonReport;
using NorreZo.SP2010.CentralAdmin.Utility;
using CommonUtility;
using Ralmeno.Common;

namespace Ralmeno.Sms
{
	#region Class

	#region StsAdmin class
	internal class CAReport
	{
		#region Fields

		private static EvtaBex mLog;
		private XmlDocument doc = null;
		private long largeFileSize;
		private bool isAuditChecked = false;
		private int subSiteDeep = 0;
		private string mIndex;
		private static object mLockObj = new object();
		private static float mProgress = 0;
		private int Id = 0;
		/// <summary>
		/// Per site, gives total hits, row count, and first and last hit times from
		/// dbo.UserSiteHitInfo, ordered by SiteId.
		/// </summary>
		private static readonly string SQL_LAST_ACCESSED_SC = "select SiteId, sum(Hits), count(*), min(DateTime), max(DateTime) from dbo.UserSiteHitInfo group by SiteId order by SiteId";
		/// <summary>
		/// Gives the same totals per site and URL, latest first hit first.
		/// </summary>
		private static readonly string SQL_LAST_ACCESSED_WEB = "select SiteId,URL,sum(Hits), count(*), min(DateTime), max(DateTime) from dbo.UserSiteHitInfo group by SiteId, URL order by min(DateTime) desc";
		private JobReport mJobReport;

		internal class DocAndVersionInfo
		{
			public Guid id = Guid.Empty;
			public long size = 0;
			public int stubInfoSize = 0;
			public int oldSize = 0;
			public string extentName;
		}
		#endregion

		#region Properties

		/// <summary>
		/// Static, with a public setter and getter, so any code can set the progress that every
		/// reader sees.
		/// </summary>
		public static float GetProgress
		{
			set
			{
				CAReport.mProgress = value;
			}
			get
			{
				return CAReport.mProgress;
			}
		}

		#endregion

		#region  Initialize
		private enum UsageDataName
		{
			Site,
			Url,
			User
		}
		private enum UsageDataType
		{
			TopAllTime,
			TopLastMonth,
			LeastAllTime,
			LeastLastMonth
		}
		#endregion

		#region インデックス


		/// <summary>
		/// Column positions start at -1, a value no valid position can take, until they are set.
		/// </summary>
		int _PageColumnIndex = -1;

		int _UserColumnIndex = -1;

		int _OSColumnIndex = -1;

		int _BrowserColumnIndex = -1;

		int _RefUrlColumnIndex = -1;

		int _FolderColumnIndex = -1;

		int _TotalHitsColumnIndex = -1;

		int _RecentMonthColumnIndex = -1;

		int _MostRecentDayColumnIndex = -1;

		int _MostRecentDayHitsColumnIndex = -1;

		#endregion

		#region Private Field
		/// <summary>
		/// Bit flags in powers of two, so options combine: IncludeSite | IncludeWeb is 12, and None
		/// is 0.
		/// </summary>
		[Flags()]
		private enum LowerLevelOption
		{
			None = 0,
			IncludeWebApp = 1,
			IncludeCotentDB = 2,
			IncludeSite = 4,
			IncludeWeb = 8,
			IncludeList = 16
		}

		#endregion

		private bool alreadyGotTable = false;
	}
	#endregion
	#endregion
}

/*
 * Static state for a stub restore run against SharePoint: the log, the restore configuration and
 * report, a SQL connection, the current site, web and list, a byte buffer, a site id, a stack and
 * an elevated-code delegate. The two title constants separate real-time stubs from archive stubs.
 * The report constants name the temporary and final real-time report files and the two words used
 * for an item's outcome.
 */
using Ralmeno.Common;
using Ralmeno.FileTransfer;
using Microsoft.SharePoint;
using Microsoft.SharePoint.Administration;
using Microsoft.SharePoint.Utilities;
using Microsoft.SharePoint.WebPartPages;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data.SqlClient;
using System.Runtime.CompilerServices;

namespace Ralmeno.AgentSP2007
{
	internal class AveSP2007ArchStubRestoreMain
	{
		private const string mRealTimeStubTitle = "RalmenoBlob";

		private const string mArchiveStubTitle = "RalmenoStub";

		private static EvtaBex mLog;

		private static RestoreConfig mConfig;

		private static RestoreReport mReport;

		private static AveSqlConnection mAveConn;

		private const string RT_TEMPREPORT_NAME = "RTTempStubReport.txt";

		private const string RT_REPORT_NAME = "RTStubReport.txt";

		private const string RT_ITEM_RESTORE_SUCCESFUL = "Completed";

		private const string RT_ITEM_RESTORE_FAIL = "Failed";

		private static string planType;

		private static bool ifTableRight;

		private static Stack restoreStack;

		private static SPSite mSite;

		private static SPWeb mWeb;

		private static SPList mList;

		private static byte[] mbytes;

		private static Guid mSiteId;

		private static SPSecurity.CodeToRunElevated e;
	}
}

/*
 * Holds process-wide state for restoring items. Every field is static, so all callers share one
 * config, file handler, report, controller, test report and SPSite. It also keeps destination
 * strings for each level from application down to folder and list item, plus a Mutex and two
 * SPSecurity.CodeToRunElevated delegates.
 */
using System.Collections;
using System.Data.SqlClient;
using System.Text;
using Microsoft.SharePoint;
using Ralmeno.Common;
using Ralmeno.DataTransfer;
using Microsoft.SharePoint.Administration;
using Ralmeno.AgentSP2007;
using System.Runtime.CompilerServices;
using System.Threading;
using System.Runtime.Serialization.Formatters.Binary;
using System.IO.Compression;

namespace Ralmeno.AgentSiteLevelDeployManager
{
	[AveVersion("$Revision: 120583 $")]
	internal class SiteLevelDeployManagerItemRestoreMain
	{
		private const int WRITECONFLICTSSUM = 1;

		private static EvtaBex mLog;

		private static RestoreConfig mConfig;

		private static SiteLevelDeployManagerFileHandler mFileHandler;

		private static CommonFunc.BackupAndRestoreType mJobType;

		private static SiteLevelDeployManagerReport mReport;

		private static RestoreController mController;

		private static ArrayList mFolderFilter;

		private static TestInfoReport mTestReport;

		private static ConfigXml mConfigXml;

		private static string mAppliationDest;

		private static string mSiteItemDest;

		private static string mWebItemDest;

		private static string mListItemDest;

		private static string mFolderDest;

		private static string mListItemDDest;

		private static string mListIDest;

		private static string mdesPath;

		/// <summary>
		/// Static and mutable, so text appended during one restore stays in place for the next
		/// unless it is cleared.
		/// </summary>
		private static StringBuilder mConflictsPath;

		private static string mSPath;

		private static string mAgentFlag;

		private static string testMsg;

		private static long mCurrentSendSize;

		private static string parentOriginName;

		/// <summary>
		/// One SPSite reference shared across all callers; assigning it replaces the site for
		/// everyone.
		/// </summary>
		private static SPSite site;

		private static Mutex mMutex;

		private static SPSecurity.CodeToRunElevated mElevatedCode;

		private static SPSecurity.CodeToRunElevated mSecondElevatedCode;
	}
}

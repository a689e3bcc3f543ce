/*
 * Holds the per-job state of a restore run. This includes source and destination account details,
 * job and plan identifiers and folders, staging and export settings, filters, byte and license
 * counters, and the pause and resume flags. It also keeps references to a share reader, a worker
 * and a report object.
 */
using System.Data.OleDb;
using System.Data.SqlClient;

using Ralmeno.Common;

namespace Ralmeno.AgentSP2007
{
	internal class AveeRoomMigratorMOSSRestoreMain
    {
		#region fields

		/// <summary>
		/// Static, so every instance shares one log.
		/// </summary>
		public static EvtaBex mLog;
		private AveCrypto crypto = new AveCrypto();

		private NetWorkShareReader mNetWorkShareReader;
		private MOSSWorker mMossWorker = null;
		private JobReport mJobReport = null;

		/// <summary>
		/// Static, so all instances share this configuration instead of each object holding its
		/// own.
		/// </summary>
		private static RestoreConfig mConfig;
		private string destDomainName;
		private string destUserName;
		private string srcUserId;
		private string srcDomainName;
		private string srcUserName;
		private string srcPassword;
		private string srcPasswordEncryp;
		private string srcHost;
		private int srcPort;
		private string jobId;
		private string planId;
		private string mJobDir;
		private string mPlanDir;
		private string mGlobalSecurity;
		private string xmlFilesDirectory;
		private string mError;
		private int mLogLevel;
		private long mTotalMigratedBytes;
		private long mLicenseSize;
		private MigrationFlag mMigrationFlag;
		string lastJobTime;
		bool isPaused;
		bool isResumeMode;
		bool isFailedResumeMode;
		string mStagingFlag;
		string mStagingPlanName;
		string mStagingLocation;
		bool IsExportMigration;

		// The parameters for ERM
		private string mERMUser;
		private string mERMPassword;
		private string mERMPath;
		private string mFileFilter;
		private string mSizeFilter;

		private bool isTest = false;
		#endregion
	}
}

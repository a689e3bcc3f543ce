/*
 * Carries the settings of one restore job: job, plan, working and temporary directories and IDs,
 * source, agent and network-server endpoints, byte-level, compression and xdelta options, test-run
 * and workflow switches, and a GroupFileSender. A static field of the same type can hold one
 * instance that every caller shares.
 */
using System.Runtime.CompilerServices;
using Ralmeno.DataTransfer;
using Ralmeno.Common;

namespace Ralmeno.AgentSiteLevelDeployManager
{
	[AveVersion("$Revision: 115420 $")]
	public class RestoreConfig
	{
		/// <summary>
		/// Passes straight through to mReconnectTimeoutMinutes with no range check, so zero or
		/// negative values are stored unchanged.
		/// </summary>
		public int ReconnectTimeoutMinutes {
			[MethodImpl(MethodImplOptions.NoInlining)]
			get {
				return mReconnectTimeoutMinutes;
			}
			[MethodImpl(MethodImplOptions.NoInlining)]
			set {
				mReconnectTimeoutMinutes = value;
			}
		}

		private int mReconnectTimeoutMinutes;

		private bool mIsIncludeUserProfiles;

		private string mError;

		private bool mIsFaild;

		private bool mIsReplicatorDelete;

		private string mAgentFlag;

		private BaseFileStorage mBaseFileLocation;

		private bool mIsSendEmail;

		private int mProgress;

		private string mReplicatorXml;

		private CommonFunc.BackupAndRestoreType mJobType;

		private string mRestoreDir;

		private string mWorkDir;

		private bool mIsWorkflow;

		private bool mIsTestRun;

		private long mByteLevelFileSizeLimit;

		private bool mIsByteLevel;

		private bool mIsTwoWay;

		private bool mIsMergeVersion;

		private long mDeleteBaseFileTimeLimit;

		private string mFileLoaction;

		private bool mIsLoad;

		private int mItemCountInLoad;

		private AgentNetPathInfo mNetPathInfo;

		private string mNetServerHost;

		private int mNetServerPort;

		private CMFileManager mFileManager;

		private bool mRunWithElevatedPrivileges;

		private string mContentXmlPath;

		private string mJobDir;

		private string mJobId;

		private string mPlanDir;

		private string mPlanId;

		private string mTempFolder;

		private static EvtaBex mLog;

		/// <summary>
		/// Static, so one reference is shared by every RestoreConfig object in the process rather
		/// than held per instance.
		/// </summary>
		private static RestoreConfig mConfig;

		private int mIsCompress;

		private bool mIsSameClass;

		private ContentItemType mClassType;

		private int mPlanLevel;

		/// <summary>
		/// Non-generic Hashtable, so keys and values are untyped and callers must cast what they
		/// read.
		/// </summary>
		private System.Collections.Hashtable mWebNames;

		/// <summary>
		/// The only public field, so callers can replace the sender directly without any accessor.
		/// </summary>
		public GroupFileSender sender;

		private string mSourceHost;

		private int mSourcePort;

		private string mAgentHost;

		private int mAgentPort;

		private string mRootDir;

		private int mRestoreOption;

		private string mXDeltaAppPath;

		private string mXDeltaDBPath;
	}
}

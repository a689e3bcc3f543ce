namespace Ralmeno.AgentSP2007
{
	[global::Ralmeno.Common.AveVersionAttribute("$Revision: 103707 $")]
	public class BackupController
	{
		private static global::Ralmeno.Common.EvtaBex mLog;
		private global::Ralmeno.AgentSP2007.BackupConfig mConfig;
		private static global::Ralmeno.AgentSP2007.BackupController controller;
		private global::System.IO.StreamWriter output;
		private global::System.IO.StreamReader input;
		private string mTempPath;
		private string mLastFullPath;
		private string mLastPath;
		private string lastBackupSiteUrl;
		private string contentSiteUrl;
		private long mState;
		private bool mIsFullBackup;
		private global::System.DateTime mLastBackupTime;
		private bool mFolderFullBackup;
		private string mCurrentLine;
		private bool mIsNoMoreData;
		private int mSiteCompareResult;
		private bool isAfterResumePoint = true;
		private string mBreakPointSiteUrl;
		private string mBreakPointWebUrl;
		private string mBreakPointListUrl;
		private string mBreakPointFolderUrl;
		private string mBreakPointItemUrl;
		private string mPauseUrl;
		private string mBreakPointType;
		private bool inSite;
		private bool inWeb;
		private bool inList;
		private bool inFolder;
	}
}

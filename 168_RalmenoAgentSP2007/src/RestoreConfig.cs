/*
 * A read-only view of a restore job's settings: server, agent and media endpoints, job id and
 * folders, content XML path, restore option and an elevated-privileges switch. A static mConfig
 * slot, null at start, can hold a single shared instance.
 */
using Ralmeno.Common;


namespace Ralmeno.AgentSP2007
{
	public class RestoreConfig
	{
		private static EvtaBex mLog;
		public string ServerHost { get { return mServerHost; } }
		public int ServerPort { get { return mServerPort; } }
		public string AgentHost { get { return mAgentHost; } }
		public int AgentPort { get { return mAgentPort; } }
		public string JobDir { get { return mJobDir; } }
		public string JobId { get { return mJobId; } }
		public string ContentXmlPath { get { return mContentXmlPath; } }
        public string RootDir { get { return mRootDir; } }
		public string MediaHost { get { return mMediaHost; } }
		public int MediaPort { get { return mMediaPort; } }
		/// <summary>
		/// This is an int, not the RestoreOption enum; casting it gives None for -1 and Overwrite
		/// for 1, for example.
		/// </summary>
		public int RestoreOption { get { return mRestoreOption; } }

        public bool RunWithElevatedPrivileges { get { return mRunWithElevatedPrivileges; } }
		private static RestoreConfig mConfig = null;
		private string mJobId;
		private string mJobDir;
		private string mContentXmlPath;
		private string mAgentHost;
		private int mAgentPort;
		private string mRootDir;
		private string mServerHost;
		private int mServerPort;
        private int mRestoreOption;
		private string mMediaHost;
		private int mMediaPort;
        private bool mRunWithElevatedPrivileges;
	}
}

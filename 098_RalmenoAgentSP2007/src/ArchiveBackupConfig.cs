using System;

namespace Ralmeno.AgentSP2007
{
	/// <summary>
	/// 此类保存备份配置信息
	/// </summary>
	public class ArchiveBackupConfig
	{
        /// <summary>
        /// The logger is created per instance and keyed to this class's type, so log lines carry
        /// this class name.
        /// </summary>
        Ralmeno.Common.EvtaBex mLog = Ralmeno.Common.EvtaBex.GetInstance(System.Reflection.MethodBase.GetCurrentMethod().DeclaringType);
		private static ArchiveBackupConfig mConfig = null;
		private string mPlanName = null;
		private string mJobId = null;
		private long mServerFlag = 0;
		private string mJobDir = null;
		private string mPlanDir = null;
		private string mContentXmlPath = null;
		private string mContentWrkPath = null;
		private string mAgentHost = null;
		private int mAgentPort = 0;
		private string mRootDir = null;
		private string mServerHost = null;
		private int mServerPort = 0;
		/// <summary>
		/// Defaults to 3, which is the Web level in ArchiveItemTypeEnum (1 application, 2 site, 3
		/// web), so backups go to web depth unless this is set otherwise.
		/// </summary>
		private int mPlanLevel = 3;
		private string mMediaHost=null;
		private bool mCreateStub = false;
		private bool mTestArchive=false;
        //此标记是为了辨别在高级备份或从这时是否要使用以管理员身份来运行程序
        private bool mRunWithElevatePrivileges = false;
        private bool mSingleInstance = false;

		/// <summary>
		/// The values 0, 1 and 2 have the meanings listed on CreateStubFlag. This value is kept
		/// apart from the mCreateStub bool, so the two can disagree.
		/// </summary>
		private int mCreateStubFlag = 0;
		/// <summary>
		/// Uses the letter codes listed on AgentType. The default 'N' is the non-archive code.
		/// </summary>
		private char mArchiveType = 'N';

        /// <summary>
        /// Stays Guid.Empty until it is assigned.
        /// </summary>
        private Guid mArchiveObjectId = Guid.Empty;

        private bool mNeedGetRealTimeStub = false;
        /// <summary>
        /// 用于将自动归档的对象和手动备份的对象区分开的关键属性。
        /// </summary>
        private bool mNeedGetConnectStub = false;

        /// <summary>
        /// Holds default(DateTime), which is DateTime.MinValue, until it is assigned.
        /// </summary>
        private DateTime mArchiveTime;

		/// <summary>
		/// planName
		/// </summary>
		/// <remarks>Use in ArchiveBackup</remarks>
		public string PlanName
		{
			get { return mPlanName; }
		}

		/// <summary>
		/// Job id
		/// </summary>
		/// <remarks>Use in ArchiveBackup</remarks>
		public string JobId
		{
			get { return mJobId; }
		}

		/// <summary>
		/// server id
		/// </summary>
		/// <remarks>Use in ArchiveBackup</remarks>
		public long ServerFlag
		{
			get { return mServerFlag; }
		}

        public DateTime ArchiveTime
        {
            get { return mArchiveTime; }
        }

		/// <summary>
		/// 备份存储Job的目录
		/// </summary>
		/// <remarks>Use in ArchiveBackup</remarks>
		public string JobDir
		{
			get { return mJobDir; }
		}

		/// <summary>
		/// 备份存储Job的目录
		/// </summary>
		/// <remarks>Use in ArchiveBackup</remarks>
		public string PlanDir
		{
			get { return mPlanDir; }
		}

		/// <summary>
		/// The client setting is read again on every get, with no caching. Only the exact,
		/// case-sensitive string "True" gives true. A missing setting, any other value, a
		/// non-string value (the cast fails) or a read error all give false.
		/// </summary>
		public bool addMetadataColumn
		{
			get
			{
				try
				{
                    //Get Configure Property From Servers.
					string configValue = null;
					configValue = (string)SPClientXmlRead.ReadClientSet("ChangeAddMetadataColumn");
					if (configValue == "True")
						return true;
					else 
						return false;
				}
				catch
				{
					return false;
				}
			}
		}

		/// <summary>
		/// 内容Xml文件路径
		/// </summary>
		/// <remarks>Use in ArchiveBackup</remarks>
		public string ContentXmlPath
		{
			get { return mContentXmlPath; }
		}

		/// <summary>
		/// 内容Wrk文件所在路径
		/// </summary>
		/// <remarks>Use in ArchiveBackup</remarks>
		public string ContentWrkPath
		{
			get { return mContentWrkPath; }
		}

		/// <summary>
		/// agent主机
		/// </summary>
		/// <remarks>Use in ArchiveBackup</remarks>
		public string AgentHost
		{
			get { return mAgentHost; }
		}
		
		/// <summary>
		/// agent端口
		/// </summary>
		/// <remarks>Use in ArchiveBackup</remarks>
		public int AgentPort
		{
			get { return mAgentPort; }
		}
		
		/// <summary>
		/// agent backup directory
		/// </summary>
		/// <remarks>Use in ArchiveBackup</remarks>
		public string RootDir
		{
			get { return mRootDir; }
		}
		
		/// <summary>
		/// Server主机
		/// </summary>
		/// <remarks>Use in ArchiveBackup</remarks>
		public string ServerHost
		{
			get { return mServerHost; }
		}
		
		/// <summary>
		/// Server端口
		/// </summary>
		/// <remarks>Use in ArchiveBackup</remarks>
		public int ServerPort
		{
			get { return mServerPort; }
		}
		
		/// <summary>
		/// backup depth of sharepoint 
		/// </summary>
		/// <remarks>Use in ArchiveBackup</remarks>
		public int PlanLevel
		{
			get { return mPlanLevel; }
		}

		/// <summary>
		/// 当前计划是否以管理员身份运行
		/// </summary>
		/// <remarks>Use in ArchiveBackup</remarks>
		public bool RunWithElevatePrivileges
		{
			get { return mRunWithElevatePrivileges; }
		}


		/// <summary>
		/// 创建桩
		/// </summary>
		/// <remarks>
		/// 0: don't create stub
		/// 1: create a stub and do not delete content file
		/// 2: create a stub and delete content file
		/// </remarks>
		/// <remarks>Use in ArchiveBackup</remarks>
		public int CreateStubFlag
		{
			get { return mCreateStubFlag; }
		}
		
		/// <summary>
		/// 计划归档类型
		/// </summary>
		/// <remarks>
		/// N: 非归档
		/// E: 备份归档
		/// R: 实时归档
		/// Q: 临时归档
		/// C: 连接归档
		/// L: 撤销归档
		/// </remarks>
		/// <remarks>Use in ArchiveBackup</remarks>
		public int AgentType
		{
			// Not stored here. It is read from SPClientXmlRead on every call, so it reports that
			// value as it is now, not as it was when this config was built.
			get { return SPClientXmlRead.AgentType; }
		}

		public string MediaHost
		{
			get { return mMediaHost; }
		}


		/// <summary>
		/// 创建桩
		/// </summary>
		/// <remarks>
		/// 1: create a stub and do not delete content file
		/// 2: create a stub and delete content file
		/// </remarks>
		/// <remarks>Use in ArchiveBackup</remarks>
		public bool CreateStub
		{
			get { return mCreateStub; }
		}

		/// <summary>
		/// 是否是testarchive
		/// </summary>
		/// <remarks>
		/// 1: testarchive
		/// </remarks>
		/// <remarks>Use in ArchiveBackup</remarks>
		public bool TestArchive
		{
			get { return mTestArchive; }
		}

        /// <summary>
        /// 是否是只运行一个实例的服务器进程,是为了让程序退出时不杀掉任何进程
        /// </summary>
        /// <remarks>
        /// true:只运行单个实例
        /// </remarks>
        /// <remarks>Use in ArchiveBackup</remarks>
        public bool SingleInstance
        {
          get { return mSingleInstance; }
        }


        /// <summary>
        /// The char codes are the ones listed on AgentType (N, E, R, Q, C, L).
        /// </summary>
        public char ArchiveType
        {
            get { return mArchiveType;}
        }

        public Guid ArchiveObjectId
        {
            get { return mArchiveObjectId; }
        }
        public bool NeedGetRealTimeStub
        {
            get { return mNeedGetRealTimeStub; }
        }

        public bool NeedGetConnectStub
        {
            get { return mNeedGetConnectStub; }
        }
	}

}

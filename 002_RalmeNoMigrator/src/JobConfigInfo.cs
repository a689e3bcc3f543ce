/*
 * Holds the settings of one migration job behind read-only properties: identifiers, working and
 * result-file paths, Exchange and SharePoint agent connections, the item filter, the user,
 * permission and illegal-character mappers, and the advanced options gathered in AdvanceBoxOption.
 * Every property simply returns its private field except IsJobPaused, which checks the file system
 * on each read. The properties have getters only, so the private fields can be set only from
 * inside the class. The public fields, such as the local mapping caches and report flags, can be
 * changed directly by any holder of the instance.
 */
using System.Collections.Generic;
using System.IO;
using Ralmeno.Common;
using System.Security.Principal;
using System.Collections;
using Microsoft.SharePoint;
namespace RalmeNo.Migrator
{
    /// <summary>
    /// 这是每个线程对应的一个配置信息，
    /// 每次MMgrtTask初始化时都会创建一个JobConfig实例，用于保存当前FarmInfo中含有的相关配置信息，用于内部传递参数
    /// </summary>
	[AveVersion("$Revision: 111829 $")]
	public class JobConfigInfo
	{
        /// <summary>
        /// Backing field for JobID; because the property has only a getter, the value can be set
        /// only from inside this class.
        /// </summary>
        private string mJobID;
        /// <summary>
        /// 传过来的JobID
        /// </summary>
        public string JobID
        {
            get { return mJobID; }
        }
        private string mPlanID;
        /// <summary>
        /// 传过来的PlanID
        /// </summary>
        public string PlanID
        {
            get { return mPlanID; }
        }

        private string mJobDir;
        /// <summary>
        /// Job执行目录
        /// </summary>
        public string JobDir
        {
            get { return mJobDir; }
        }

        /// <summary>
        /// 用来在IIS Host时候存放PermanentData的目录
        /// </summary>
        private string mJobPermanentDataDir;
        
        /// <summary>
        /// Result log path; JobResultBackUpFilePath is held separately, and this class does no file
        /// work with either.
        /// </summary>
        private string mJobResultFilePath;
        /// <summary>
        /// 每次任务的结果日志
        /// </summary>
        public string JobResultFilePath
        {
            get { return mJobResultFilePath; }
        }

        private string mJobResultBackUpFilePath;
        /// <summary>
        /// 每次任务的结果日志BackUp
        /// </summary>
        public string JobResultBackUpFilePath
        {
            get { return mJobResultBackUpFilePath; }
        }

        private string mItemUserResultFilePath;
        /// <summary>
        /// ItemUser结果日志路径
        /// </summary>
        public string ItemUserResultFilePath
        {
            get { return mItemUserResultFilePath; }
        }

        private string mItemUserResultBackUpFilePath;
        /// <summary>
        /// ItemUser结果日志路径Backup
        /// </summary>
        public string ItemUserResultBackUpFilePath
        {
            get { return mItemUserResultBackUpFilePath; }
        }

        private string mAllJobResultFilePath;
        /// <summary>
        /// 所有Job报告
        /// </summary>
        public string AllJobResultFilePath
        {
            get { return mAllJobResultFilePath; }
        }
        private string mWorkingDir;
        /// <summary>
        /// 用于直接调用Agent时候存放DLL文件的位置（ASP调用时候没用）
        /// </summary>
        public string WorkingDir
        {
            get { return mWorkingDir; }
        }

        private string mMappingFilePath;
        /// <summary>
        /// MappingFilePath
        /// </summary>
        public string MappingFilePath
        {
            get { return mMappingFilePath; }
        }

        /// <summary>
        /// Has no public getter; its only use here is the existence check in IsJobPaused.
        /// </summary>
        private string mJobPauseSwitchFilePath;
        /// <summary>
        /// 根据IsJobPaused这个开关文件是否存在来获取当前是否Pause了
        /// </summary>
        public bool IsJobPaused
        {
            // Nothing is cached: creating the switch file pauses the job at the next read, and
            // deleting it resumes the job. A null or invalid path, or a file the process cannot
            // see, makes File.Exists return false, so the job reads as running.
            get
            {
                return File.Exists(mJobPauseSwitchFilePath);
            }
        }

        #region Migration Parameters

        /// <summary>
        /// Stored as a 64-bit size, so license sizes past int.MaxValue (about 2.1 billion) fit.
        /// </summary>
        private long mLicenseSize;
        /// <summary>
        /// ASP License Register时候获得的License大小
        /// </summary>
        public long LicenseSize
		{
			get{return this.mLicenseSize;}
        }

        /// <summary>
        /// UploadType values are Skip 0, OverWrite 1 and Rename 2; an unassigned field is 0, so it
        /// reads as Skip.
        /// </summary>
        private UploadType mUploadType;
        /// <summary>
        /// 克隆文件夹或者文档时候有文件名重名问题的处理办法
        /// </summary>
        public UploadType UploadType
        {
            get { return this.mUploadType; }
        }

        /// <summary>
        /// Reference field with no initializer, so AdvancedBoxOption returns null until it is set.
        /// </summary>
        private AdvanceBoxOption mAdvanceBoxOption;
        /// <summary>
        /// 这些选项存在在AdvanceBox这个JS传过来的参数中（10个选项）
        /// </summary>
        public AdvanceBoxOption AdvancedBoxOption
        {
            get { return mAdvanceBoxOption; }
        }

        #region Agent and Agent Port
        /// <summary>
        /// AgentInfo is a struct, so the getter hands back a copy; changing Domain or AgentPort on
        /// the result leaves this stored value as it was.
        /// </summary>
        private AgentInfo mExchangeAgentInfo;
        /// <summary>
        /// 返回Exchange Agent Information
        /// </summary>
        public AgentInfo ExchangeAgentInfo
        {
            get
            {
                return mExchangeAgentInfo;
            }
        }

        /// <summary>
        /// Same copy semantics as ExchangeAgentInfo: the stored SharePoint agent info cannot be
        /// changed through this property.
        /// </summary>
        private AgentInfo mSharePointAgentInfo;
        /// <summary>
        /// 返回SharePoint Agent Information
        /// </summary>
        public AgentInfo SharePointAgentInfo
        {
            get
            {
                return mSharePointAgentInfo;
            }
        }
        #endregion
        #region Filter
        /// <summary>
        /// Null until set, so code reading FilterChecker must allow for that before checking items.
        /// </summary>
        private ExchangeItemFilterChecker mFilterChecker;
        /// <summary>
        /// Exchange的Message级别的过滤器
        /// </summary>
        public ExchangeItemFilterChecker FilterChecker
        {
            get { return mFilterChecker; }
        }
        #endregion

        #region Replace Parameters
        #region user name replace
        /// <summary>
        /// Held as a UserReplacer, which combines user mapping, domain mapping and a default
        /// destination user.
        /// </summary>
        private UserReplacer mUserMapping;
        /// <summary>
        /// 缓存到此ConfigInfo的User Mapping 信息，用于共享User Mapping缓存，减少IO
        /// </summary>
        public UserReplacer UserReplacer
        {
            get { return this.mUserMapping; }
        }
        #endregion

        #region SharePoint Permission Mapper

        /// <summary>
        /// The mapper keys SharePointPermissionLevel entries by permission level name.
        /// </summary>
        private SharePointPermissionMapper mPermissionMapper;
        /// <summary>
        /// 存储SharePoint 权限的对应
        /// </summary>
        public SharePointPermissionMapper PermissionMapper
        {
            get { return this.mPermissionMapper; }
        }
        #endregion

        #region illegal charecter replace
        /// <summary>
        /// The mapper keeps separate folder-level and item-level replacement tables.
        /// </summary>
        private IllegalCharacterMapper mIllegalCharacterMapper;
        /// <summary>
        /// 非法字符替换信息
        /// </summary>
        public IllegalCharacterMapper IllegalCharacterMapper
        {
            get { return this.mIllegalCharacterMapper; }
        }

        /// <summary>
        /// No property exposes this path; only code inside the class can read it.
        /// </summary>
        private string mLocalCharMappingPath;
        

        /// <summary>
        /// Like mLocalCharMappingPath, kept private with no property.
        /// </summary>
        private string mReportConfigPath;
        
        #endregion

        #region illegal character cahce setted by a job or currenttask
        /// <summary>
        /// Public and mutable, so any code holding this instance can change the cache. SortedList
        /// keeps keys ordered and finds them by binary search; Add with a key already present
        /// throws ArgumentException, while the indexer overwrites the existing value.
        /// </summary>
        public SortedList<string,string> mLocalMappingCharCache;
        /// <summary>
        /// Keyed by int and sorted numerically: for example, keys added as 10, 2, 7 are stored as
        /// 2, 7, 10.
        /// </summary>
        public SortedList<int,string> mLocalMappingValueCache;
        #endregion
        #endregion
        #region Report Parameters
        /// <summary>
        /// 在报表中是否忽略FilterOut的记录
        /// </summary>
        public bool mReportFilterOut;
        /// <summary>
        /// 隐藏List的时候是否忽略相关记录
        /// </summary>
        public bool mReportHidden;
        /// <summary>
        /// 在Report中是否忽略 已经 在Target Dest中存在的记录（不包括Filter的）
        /// </summary>
        public bool mReportIncremental;
        #endregion

        /// <summary>
        /// 是否移除系统账户添加用户权限
        /// </summary>
        public bool mRemoveListSystemAccount;
        #region system
        /// <summary>
        /// Logger
        /// </summary>
        protected EvtaBex mLog;
        #endregion
        #endregion
    }

    #region New Advance Box Option
    /// <summary>
    /// 不想再扩展构造JobConfigInfo的函数，只好把10个选项从Advance Box传过的选项放在一起了（Migration不一定会需要那么多选项）
    /// </summary>
	public class AdvanceBoxOption
    {
        /// <summary>
        /// Every flag in this class is false until set, since none has an initializer.
        /// </summary>
        private bool mIsCreateRootFolder;

        public bool IsCreateRootFolder
        {
            get { return mIsCreateRootFolder; }
        }
        private bool mIsTreatLevel;

        public bool IsTreatLevel
        {
            get { return mIsTreatLevel; }
        }
        private bool mIsPathAsName;

        public bool IsPathAsName
        {
            get { return mIsPathAsName; }
        }
        private bool mIsForceCheckCompatibility;

        public bool IsForceCheckCompatibility
        {
            get { return mIsForceCheckCompatibility; }
        }
        private bool mIsUnicodeMF;

        public bool IsUnicodeMF
        {
            get { return mIsUnicodeMF; }
        }
        private bool mIsSetHomePage;

        public bool IsSetHomePage
        {
            get { return mIsSetHomePage; }
        }
        private bool mIsCleanUpFile;

        public bool IsCleanUpFile
        {
            get { return mIsCleanUpFile; }
        }
        private bool mIsOnlyUseExistContentType;

        public bool IsOnlyUseExistContentType
        {
            get { return mIsOnlyUseExistContentType; }
        }
        private bool mIsTestRun;

        public bool IsTestRun
        {
            get { return mIsTestRun; }
        }
        /// <summary>
        /// Remove home page link information related to SharePoint
        /// </summary>
        private bool mIsRemoveHomePageUrl;

        public bool IsRemoveHomePageUrl
        {
            get { return mIsRemoveHomePageUrl; }
        }

        /// <summary>
        /// An int with no initializer, so it reads 0 until set.
        /// </summary>
        private int mMaxFileNameLength;

        public int MaxFileNameLength
        {
            get { return mMaxFileNameLength; }
        }
    }
    #endregion
}

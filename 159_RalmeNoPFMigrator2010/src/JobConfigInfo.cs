/*
 * Configuration for one migration job. It holds the job and plan ids, the directories and file
 * paths for results, backups, mappings and the pause switch, the license size, upload type and
 * advanced options, the Exchange and SharePoint agent details, and the helpers that filter items
 * and map users, permissions and illegal characters. Most values sit in private fields behind
 * getter-only properties. The report flags, the account-removal flag and the two character caches
 * are public fields that any code can change, and the log is protected so subclasses can use it.
 */
using System.Collections.Generic;
using Microsoft.SharePoint.Administration;
using System.Runtime.CompilerServices;

namespace RalmeNo.PFMigrator2010
{
    [Ralmeno.Common.AveVersionAttribute("$Revision: 111826 $")]
    public class JobConfigInfo
    {
        private string mJobID;
        private string mPlanID;
        private string mJobDir;
        private string mJobPermanentDataDir;
        /// <summary>
        /// Every result file has a backup path next to it, both for the job results and for the
        /// item user results.
        /// </summary>
        private string mJobResultFilePath;
        private string mJobResultBackUpFilePath;
        private string mItemUserResultFilePath;
        private string mItemUserResultBackUpFilePath;
        private string mAllJobResultFilePath;
        private string mWorkingDir;
        /// <summary>
        /// Path of a file used as a pause switch; the paused state itself is read through the
        /// getter-only IsJobPaused.
        /// </summary>
        private string mJobPauseSwitchFilePath;
        /// <summary>
        /// A long, so license sizes beyond the int range still fit.
        /// </summary>
        private long mLicenseSize;
        private UploadType mUploadType;
        private AdvanceBoxOption mAdvanceBoxOption;
        /// <summary>
        /// AgentInfo is a struct, so these fields hold their own copies and the agent getters
        /// return copies as well; changing a returned value does not change the job.
        /// </summary>
        private AgentInfo mExchangeAgentInfo;
        private AgentInfo mSharePointAgentInfo;
        private ExchangeItemFilterChecker mFilterChecker;
        private UserReplacer mUserMapping;
        private SharePointPermissionMapper mPermissionMapper;
        private IllegalCharacterMapper mIllegalCharacterMapper;
        private string mLocalCharMappingPath;
        private string mReportConfigPath;
        /// <summary>
        /// Sorted caches keyed by character string and by int value. SortedList keeps its keys in
        /// order, and Add throws on a duplicate key.
        /// </summary>
        public SortedList<string, string> mLocalMappingCharCache;
        public SortedList<int, string> mLocalMappingValueCache;
        /// <summary>
        /// Public report and account flags that any caller can write at any time.
        /// </summary>
        public bool mReportFilterOut;
        public bool mReportHidden;
        public bool mReportIncremental;
        public bool mRemoveListSystemAccount;
        protected Ralmeno.Common.EvtaBex mLog;
        private string mMappingFilePath;
        public IllegalCharacterMapper IllegalCharacterMapper
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get;
        }
        public string JobID
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get;
        }
        public string PlanID
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get;
        }
        public string JobDir
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get;
        }
        public string JobResultFilePath
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get;
        }
        public string JobResultBackUpFilePath
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get;
        }
        public string ItemUserResultFilePath
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get;
        }
        public string ItemUserResultBackUpFilePath
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get;
        }
        public string AllJobResultFilePath
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get;
        }
        public string WorkingDir
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get;
        }
        public string MappingFilePath
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get;
        }
        /// <summary>
        /// Has no setter, so the paused state can be read through this class but not changed here.
        /// </summary>
        public bool IsJobPaused
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get;
        }
        public UploadType UploadType
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get;
        }
        public AdvanceBoxOption AdvancedBoxOption
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get;
        }
        public AgentInfo ExchangeAgentInfo
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get;
        }
        public AgentInfo SharePointAgentInfo
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get;
        }
        public ExchangeItemFilterChecker FilterChecker
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get;
        }
        public UserReplacer UserReplacer
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get;
        }
        public SharePointPermissionMapper PermissionMapper
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get;
        }
    }
}

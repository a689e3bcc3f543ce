/*
 * Collects the settings one restore job runs with: job, plan and directory paths, source,
 * destination and network account details, staging and filter settings, name-length limits and
 * character maps, template, language and managed path, and a selected list and folder. Alongside
 * them it carries mutable shared structures: restored and failed lists, tree and folder-name
 * tables, a list of webs for a second update, a job report and an internal link store. Many
 * members are public fields, so any holder of the same RestoreConfig sees and makes changes
 * without checks; the rest sit behind get-only or get/set properties. Unassigned fields keep their
 * type defaults: null references, 0, false, ProjectLevel.demote and RestoreOption.Not_OverWrite.
 */
using System.Collections;
using System.Collections.Generic;
using Microsoft.SharePoint;
using Ralmeno.Common;


namespace Ralmeno.AgentSP2007
{
    public class RestoreConfig
    {
        private static EvtaBex mLog;

        /// <summary>
        /// Ids and directory paths are strings that stay null until assigned.
        /// </summary>
        private string mJobId;

        private string mPlanId;

        private string mJobDir;

        private string mPlanDir;

        private string mDataDir;

        /// <summary>
        /// Starts at 0, like every unassigned int field here.
        /// </summary>
        private int mLogLevel;

        private string mGlobalSecurity;

        private string mSrcDomainName;

        private string mSrcUserName;

        private string mSrcPassword;

        private string mSrcPasswordEncryp;

        private string mSrcHost;

        /// <summary>
        /// An int, so values well beyond the TCP port range of 0 to 65535 can be stored as given.
        /// </summary>
        private int mSrcPort;

        private string mDesUserName;

        private string mDesDomainName;

        private string mDesPassword;

        private string mNetUserName;

        private string mNetDomainName;

        private string mNetPassword;

        /// <summary>
        /// Plain bools in this class start false until assigned.
        /// </summary>
        private bool mIsUncPath;

        private string mLiveLinkInfo;

        private string mRestorelevel;

        private string mSrcXmlDirectory;

        private bool mIsMoss;

        private string mContentDbId;

        private string mSiteAdministrator;

        private AveCrypto crypto;

        private bool mRunWithElevatedPrivileges;

        private bool mPerfTimerEnabled;

        /// <summary>
        /// ProjectLevel's 0 member is demote, so until assigned this holds demote.
        /// </summary>
        private ProjectLevel mProjectLevel;

        /// <summary>
        /// Unsigned, so it cannot be negative; an unchecked cast of -1 gives 4294967295.
        /// </summary>
        private uint mWebLanguageID;

        private string mSiteTemplate;

        private string mManagedPath;

        /// <summary>
        /// Public Hashtables, so any holder of this config can read, add or replace entries; a
        /// lookup of an absent key returns null rather than throwing.
        /// </summary>
        public Hashtable mFileCharacterMapHt;

        public Hashtable mFolderCharacterMapHt;

        public Hashtable mGroupCharacterMapHt;

        /// <summary>
        /// Public int limits, stored as given, so zero or negative values are kept unchanged; each
        /// is 0 until assigned.
        /// </summary>
        public int mFileNameLengthLimit;

        public bool mHasFileNameLengthLimit;

        public int mFolderNameLengthLimit;

        public int mURLLimitLength;

        public bool mHasFolderNameLengthLimit;

        /// <summary>
        /// 0 until assigned, like the other public ints here.
        /// </summary>
        public int mMaxNumberOfVersionsToBeMigrate;

        /// <summary>
        /// Public bools, false until assigned and open to change by any holder of the config.
        /// </summary>
        public bool mNotCreateTopFolderFlag;

        public bool mAddSiteNameToTopLinkBar;

        public bool mAddSiteNameToQuickLaunch;

        public bool mInheritTopLinkBar;

        /// <summary>
        /// SPList and SPFolder objects belong to the SPWeb they were opened from and can no longer
        /// be used once that web or its SPSite is disposed.
        /// </summary>
        private SPList mTreeSelectList;

        private SPFolder mTreeSelectFolder;

        private StageOption mStageLevel;

        private string mStageLocation;

        private string mStagePlanNames;

        public System.Collections.Generic.Dictionary<string, string[]> ListLanguageMapping
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get
            {
                return default(System.Collections.Generic.Dictionary<string, string[]>);
            }
        }

        public string LiveLinkInfo
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get
            {
                return default(string);
            }
        }

        /// <summary>
        /// Public string, null until assigned.
        /// </summary>
        public string mSourceRootFileListName;

        private string mContentTypeName;

        private string mContentTypeParent;

        private bool mResumeMode;

        /// <summary>
        /// Public int, set and read directly by callers; 0 until assigned.
        /// </summary>
        public int PauseRestoredNumber;

        private string mSourceAgentInfoXe;

        public bool TestRun
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get
            {
                return default(bool);
            }
        }

        /// <summary>
        /// RestoredWeb is a struct, so list[i].siteUrl = x will not compile; copy the element out,
        /// change the copy and write it back with list[i] = copy.
        /// </summary>
        public System.Collections.Generic.List<RestoredWeb> NeedSecondUpdateWebList
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get
            {
                return default(System.Collections.Generic.List<RestoredWeb>);
            }
        }

        /// <summary>
        /// A long, so sizes beyond int.MaxValue fit without overflow.
        /// </summary>
        private long mLicenseSize;

        public long LicenseSize
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get
            {
                return default(long);
            }
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            set
            {
            }
        }

        public string ContentDbID
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get
            {
                return default(string);
            }
        }

        public string SiteAdministrator
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get
            {
                return default(string);
            }
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            set
            {
            }
        }

        public string SrcXmlDirectory
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get
            {
                return default(string);
            }
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            set
            {
            }
        }

        public string GlobalSecurity
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get
            {
                return default(string);
            }
        }

        /// <summary>
        /// Property and class share the name JobReport; inside this class JobReport.mLog still
        /// binds to the class's static field, since C# lets such a name stand for either the
        /// property or its type.
        /// </summary>
        public JobReport JobReport
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get
            {
                return default(JobReport);
            }
        }

        public string SrcDomainName
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get
            {
                return default(string);
            }
        }

        public string SrcUserName
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get
            {
                return default(string);
            }
        }

        public string SrcPasswordEncryp
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get
            {
                return default(string);
            }
        }

        public string SrcPassword
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get
            {
                return default(string);
            }
        }

        public string SrcHost
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get
            {
                return default(string);
            }
        }

        public int SrcPort
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get
            {
                return default(int);
            }
        }

        public string SrcUserInfoId
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get
            {
                return default(string);
            }
        }

        public string DesUserName
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get
            {
                return default(string);
            }
        }

        public string DesDomainName
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get
            {
                return default(string);
            }
        }

        public string DesPassword
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get
            {
                return default(string);
            }
        }

        public string NetUserName
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get
            {
                return default(string);
            }
        }

        public string NetDomainName
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get
            {
                return default(string);
            }
        }

        public string NetPassword
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get
            {
                return default(string);
            }
        }

        public bool IsUncPath
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get
            {
                return default(bool);
            }
        }

        public string SiteTemplate
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get
            {
                return default(string);
            }
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            set
            {
            }
        }

        public string ManagedPath
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get
            {
                return default(string);
            }
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            set
            {
            }
        }

        public uint WebLanguageID
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get
            {
                return default(uint);
            }
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            set
            {
            }
        }

        public SPList TreeSelectList
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get
            {
                return default(SPList);
            }
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            set
            {
            }
        }

        public SPFolder TreeSelectFolder
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get
            {
                return default(SPFolder);
            }
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            set
            {
            }
        }

        /// <summary>
        /// Property and enum share the name ProjectLevel; within this class ProjectLevel.keep still
        /// resolves to the enum member by the same rule.
        /// </summary>
        public ProjectLevel ProjectLevel
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get
            {
                return default(ProjectLevel);
            }
        }
        public string PlanId
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get
            {
                return default(string);
            }
        }

        public string JobDir
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get
            {
                return default(string);
            }
        }
        public string PlanDir
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get
            {
                return default(string);
            }
        }
        public string DataDir
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get
            {
                return default(string);
            }
        }
        public string JobId
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get
            {
                return default(string);
            }
        }

        public string Restorelevel
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get
            {
                return default(string);
            }
        }

        public bool RunWithElevatedPrivileges
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get
            {
                return default(bool);
            }
        }
        public bool PerfTimerEnabled
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get
            {
                return default(bool);
            }
        }

        /// <summary>
        /// InternalLink is IDisposable but RestoreConfig is not, so the link's SQLite connection
        /// closes only when whoever ends the job calls Dispose on the link.
        /// </summary>
        public InternalLink LinkRecord
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get
            {
                return default(InternalLink);
            }
        }

        public RestoreOption ExistOption
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get
            {
                return default(RestoreOption);
            }
        }

        public StageOption StageLevel
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get
            {
                return default(StageOption);
            }
        }

        public string StageLocation
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get
            {
                return default(string);
            }
        }

        public string StagePlanNames
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get
            {
                return default(string);
            }
        }

        public bool ResumeMode
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get
            {
                return default(bool);
            }
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            set
            {
            }
        }

        public string ContentTypeName
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get
            {
                return default(string);
            }
        }

        public string ContentTypeParent
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get
            {
                return default(string);
            }
        }

        public bool IsMOSS
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get
            {
                return default(bool);
            }
        }

        private bool mIsTest;

        /// <summary>
        /// ArrayList is non-generic: entries come back as object and need a cast, and a value-type
        /// entry is boxed when added.
        /// </summary>
        public ArrayList mRestoredWebArray;

        /// <summary>
        /// Public Hashtables shared with any holder of this config; absent keys give null.
        /// </summary>
        public Hashtable mTreeObjects;

        public Hashtable mFolderNameHt;

        /// <summary>
        /// Elements are RestoredWeb structs stored as copies, so changing a copied element does not
        /// change the stored entry.
        /// </summary>
        private List<RestoredWeb> mNeedSecondUpdateWebList;

        /// <summary>
        /// Non-generic like mRestoredWebArray, so entries need a cast on the way out.
        /// </summary>
        public ArrayList mRestoredFailedItem;

        private InternalLink mLink;

        /// <summary>
        /// RestoreOption's 0 member is Not_OverWrite, so this reads as Not_OverWrite until
        /// assigned.
        /// </summary>
        private RestoreOption mRestoreOption;

        private JobReport mJobReport;

        private string mSrcUserInfoId;

        /// <summary>
        /// A Hashtable, so absent keys give null rather than throwing.
        /// </summary>
        private Hashtable mFilterTable;

        /// <summary>
        /// Null until assigned, so reading Length before then throws NullReferenceException; once
        /// created the array cannot grow.
        /// </summary>
        private string[] mSizeFilter;

        /// <summary>
        /// Each entry is its own array, so entries can differ in length; check Length before
        /// indexing into one.
        /// </summary>
        private List<string[]> mCreatedTimeFilterList;

        private List<string[]> mModifiedTimeFilterList;

        /// <summary>
        /// Two ints, 0 until assigned.
        /// </summary>
        private int mCompoundReleaseNumber;

        private int mCompoundRevisionNumber;

        /// <summary>
        /// false until assigned.
        /// </summary>
        private bool mHasFilter;

        private string mFilterInfo;

        public string SourceAgentInfoXe
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get
            {
                return default(string);
            }
        }

        public string FilterInfo
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get
            {
                return default(string);
            }
        }

        /// <summary>
        /// The Dictionary indexer throws KeyNotFoundException for an absent key; TryGetValue
        /// returns false instead.
        /// </summary>
        private Dictionary<string, string[]> mListLanguageMapping;
    }
}

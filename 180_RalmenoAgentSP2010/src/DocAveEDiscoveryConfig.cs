using System.Collections;
using System.Collections.Generic;
using System.Xml;
using System.Net.Sockets;
using Ralmeno.Common;
using Microsoft.SharePoint;
using Microsoft.SharePoint.AveUtility;

namespace Ralmeno.AgentSP2010
{
    /// <summary>
    /// Job settings for one e-discovery run, covering search, view, export and hold. The XmlElement
    /// fields keep whole XML sections as elements.
    /// </summary>
    public class DocAveEDiscoveryConfig
    {
        private static EvtaBex mLog;

        public string RootDir;

        public string JobId;

        public string JobDir;

        public string ParentJobId;

        public string ParentJobDir;

        public string ContentXmlPath;

        public string AgentHost;

        public int AgentPort;

        public string ServerHost;

        public int ServerPort;

        public int TimeOut;

        public bool RunWithElevatedPrivileges;

        public string mFarmName;

        public string mSingleInstance;

        public long mDataMode;

        public XmlElement mSearchInfo;

        /// <summary>
        /// treeInfo contains search scope
        /// </summary>
        public XmlElement mTreeInfo;

        public XmlElement mSearchServerInfo;

        public XmlElement mViewInfo;

        public XmlElement mDownLoadInfo;

        public XmlElement mNetUseInfo;

        public XmlElement mItemHoldInfo;

        public XmlElement mMediaServerInfo;

        public XmlElement mEDLegalHoldInfo;

        public XmlElement mArchive;

        public XmlElement mAgentInfo;

        public XmlElement mLogicalDriveInfo;

        public XmlElement mPhysicalDiveInfo;

        public string mEDSearchServerHost;

        public int mEDSearchServerPort;

        public string mEDMediaServerHost;

        public int mEDMediaServerPort;

        //Search
        /// <summary>
        /// A query keyWord that would be used to match item.
        /// </summary>
        public string mKeyPhrase;

        /// <summary>
        /// Each keyword kind is a list here, while the query classes hold a single string per kind.
        /// </summary>
        public List<string> mAndKeyWord;
        public List<string> mOrKeyWord;
        public List<string> mNoneKeyWord;

        public List<string> mLanguage;

        /// <summary>
        /// This list is separate from userList below. userList is an untyped Hashtable, so its
        /// values need a cast on read.
        /// </summary>
        public List<string> mUserList;

        /// <summary>
        /// Export include file format type, drived from query.
        /// </summary>
        public bool mFileFormatType;

        public bool mContentTypeType;

        /// <summary>
        /// File format and content type each have a type flag, an All flag, and include and exclude
        /// lists. The lists stay null until assigned.
        /// </summary>
        public bool mFileFormatAll;

        public bool mContentTypeAll;

        public List<string> mFileFormatFilter;

        public List<string> mFileFormatExcludeFilter;

        public List<string> mContentTypeFilter;

        public List<string> mContentTypeExcludeFilter;

        public Hashtable userList;

        //For All function
        public int mSharepointType;

        //For Search
        /// <summary>
        /// 0:All
        /// 1:Document
        /// 2:List
        /// </summary>
        public int mResultType;

        public int mRequestType;

        //For search both
        public string mSiteUrl;

        public string mViewSiteUrl;

        public string mViewPath;

        public bool mIsDocument;

        public string mResponseType;

        /// <summary>
        /// 0:Release hold
        /// 1:Hold
        /// </summary>
        public int mIsHold;

        public bool mAddHoldColumn;

        public bool mAddLegalHold;

        public bool mAddCreatebyAndModifiedby;

        #region Export

        /// <summary>
        /// Separate from mExportMode, whose value 3 also means Backup, so set both consistently.
        /// </summary>
        public bool mIsBackup;

        /// <summary>
        /// 0:View
        /// 1:Down load 
        /// 2:Mail routing
        /// 3:Backup
        /// </summary>
        public int mExportMode;

        public string mExportReportId;
        #endregion

        public string mPermissionName;
        public string mPermission;

        /// <summary>
        /// 0:permission, 1:sizequota, 2:security group, 3:lockdown component
        /// </summary>
        public int mHoldType;

        /// <summary>
        /// Down load, calculate total number for percent.
        /// </summary>
        public int mDownLoadTotalItemNum;

        /// <summary>
        /// Export reduction.
        /// </summary>
        public double mSampling;

        /// <summary>
        /// Export reduction
        /// </summary>
        public int mEveryNumber;

        public bool isGroup;

        /// <summary>
        /// Export reduction
        /// </summary>
        public string fileName;

        /// <summary>
        /// Export reduction
        /// </summary>
        public string option;

        public bool mSharePointHold;

        public bool mSharePointHoldActiveFeature;
    }
}

/*
 * Carries a job's settings as public fields: job ids and directories, agent and server endpoints,
 * a timeout, an elevation flag, farm and data mode, raw XML sections for search, tree, view,
 * download, hold, archive, agent and drives, and parsed search criteria, hold and export options
 * and download sampling values. Several worker classes keep a DocAveEDiscoveryConfig field and
 * read these fields directly, so a change made here is seen by every holder of the same instance.
 */
using System;
using System.Collections.Generic;
using System.Xml;

using Ralmeno.Common;


using Microsoft.SharePoint;

namespace Ralmeno.AgentSP2007
{
    public class DocAveEDiscoveryConfig
    {
        #region Field

        /// <summary>
        /// Static, so every config instance shares the default logger.
        /// </summary>
        private static EvtaBex mLog = EvtaBex.DefaultLogger;
        // All

        public string RootDir;
        public string JobId;
        public string JobDir;
        public string ParentJobId;
        public string ParentJobDir;
        public string ContentXmlPath;
        public string AgentHost;
        public Int32 AgentPort;
        public string ServerHost;
        public Int32 ServerPort;
        public Int32 TimeOut;
        public bool RunWithElevatedPrivileges;

        public string mFarmName;
        public string mSingleInstance;
        /// <summary>
        /// Int64, while the other numeric settings are Int32 or int.
        /// </summary>
        public Int64 mDataMode;

        public XmlElement mSearchInfo;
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

        //mSearchServerInfo
        public string mEDSearchServerHost;
        public Int32 mEDSearchServerPort;

        //mMediaServerInfo

        public string mEDMediaServerHost;
        public Int32 mEDMediaServerPort;

        public string mKeyPhrase;
        /// <summary>
        /// Keyword groups are lists here, while AveSearchQuery and AveWssSearchQuery take each
        /// group as a single string.
        /// </summary>
        public List<string> mAndKeyWord;
        public List<string> mOrKeyWord;
        public List<string> mNoneKeyWord;
        public List<string> mLanguage;
        public List<string> mUserList;
        /// <summary>
        /// Each filter kind has a type flag, an all flag and include and exclude lists; all start
        /// as false or null.
        /// </summary>
        public bool mFileFormatType;
        public bool mContentTypeType;
        public bool mFileFormatAll;
        public bool mContentTypeAll;
        public List<string> mFileFormatFilter;
        public List<string> mFileFormatExcludeFilter;
        public List<string> mContentTypeFilter;
        public List<string> mContentTypeExcludeFilter;

        /// <summary>
        /// Non-generic Hashtable kept beside the List&lt;string&gt; mUserList; its values come back
        /// as object.
        /// </summary>
        public System.Collections.Hashtable userList;

        /// <summary>
        /// Result type is an int here but a string in AveSearchQuery; SearchResultType numbers its
        /// kinds 0 to 6.
        /// </summary>
        public int mSharepointType;
        public int mResultType;
        public int mRequestType;


        public string mSiteUrl;
        public string mViewSiteUrl;
        public string mViewPath;
        public bool mIsDocument;
        public string mResponseType;

        /// <summary>
        /// An int, not a bool, unlike the mAdd flags below it.
        /// </summary>
        public int mIsHold;

        public bool mAddHoldColumn;
        public bool mAddLegalHold;
        public bool mAddCreatebyAndModifiedby;

        public bool mIsBackup;
        public int mExportMode;
        public string mExportReportId;
        public string mPermissionName;
        public string mPermission;


        public int mHoldType;

        //Download
        public int mDownLoadTotalItemNum;
        /// <summary>
        /// A double, while the other download values are int.
        /// </summary>
        public double mSampling;
        public int mEveryNumber;

        public bool isGroup;
        public string fileName;
        public string option;

        #endregion
    }
}

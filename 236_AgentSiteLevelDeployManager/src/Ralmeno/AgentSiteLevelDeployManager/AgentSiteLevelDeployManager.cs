/*
 * Declares state holders; none of these types has a method body. The browser class keeps handles
 * to the SharePoint web service, web application, site, web and list, plus their Guids. It also
 * holds a SQL connection and command and an XML result. Static fields cache list titles, languages
 * and web templates. NetShare wraps the mpr.dll calls that connect and disconnect network
 * resources. The other classes hold logging, message-queue and crypto references.
 */
using System;
using System.Runtime.InteropServices;
using System.Collections;
using System.Collections.Generic;
using System.Xml;
using System.Data.SqlClient;
using Microsoft.SharePoint;
using Microsoft.SharePoint.Administration;
using Ralmeno.Common;

namespace Ralmeno.AgentSiteLevelDeployManager
{
    [AveVersion("$Revision: 103703 $")]
    internal class SiteLevelDeployManagerBrowserException : System.Exception
    {
        private string message;
    }

    [AveVersion("$Revision: 103703 $")]
    internal class GetSubStruct
    {
        /// <summary>
        /// Value type that pairs a display name with a type string.
        /// </summary>
        private struct PathNode
        {
            internal System.String DisplayName;
            internal System.String Type;
        }

        private static EvtaBex mLog;
        private string mNetWorkRoot;
        private string mTempMapDirve;
        private AveCrypto mCryer;
        private string error;
    }

    public class NetShare
    {
        [DllImport("mpr.dll")]
        public static extern uint WNetAddConnection2([In] NetShare.NETRESOURCE lpNetResource, System.String lpPassword, System.String lpUsername, uint dwFlags);

        [DllImport("Mpr.dll")]
        public static extern uint WNetCancelConnection2(System.String lpName, uint dwFlags, System.Boolean fForce);

        /// <summary>
        /// A class rather than a struct, so it is passed by reference as the native pointer.
        /// Sequential layout keeps the four ints before the four strings, in the order the native
        /// struct expects.
        /// </summary>
        [StructLayout(LayoutKind.Sequential)]
        public class NETRESOURCE
        {
            public System.Int32 dwScope;
            public System.Int32 dwType;
            public System.Int32 dwDisplayType;
            public System.Int32 dwUsage;
            public System.String localName;
            public System.String remoteName;
            public System.String comment;
            public System.String provider;
        }
    }

    [AveVersion("$Revision: 111151 $")]
    internal class SiteLevelDeployManagerBrowser
    {
        private const int intForContentTypeList = 303;
        private const int intForContentTypeGroup = 402;
        private const int intForContentTypeItem = 502;
        private const int intForColumnList = 302;
        private const int intForColumnGroup = 401;
        private const int intForColumnItem = 501;
        private static EvtaBex mLog;
        /// <summary>
        /// Static, so the Guid-to-title entries are shared by every browser instance.
        /// </summary>
        private static Dictionary<Guid, System.String> mListTitleCache;
        private string mFilePrefix;
        private string mBrowserDir;
        private AveMQClient mClient;
        private string mBrowseMessage;
        private System.String mSessionId;
        private SPWebService mGlobalAdmin;
        private SPWebApplication mVirtualServer;
        /// <summary>
        /// SPSite and SPWeb implement IDisposable, so whoever opens them must dispose them.
        /// </summary>
        private SPSite mSPSite;
        private SPWeb mSPWeb;
        private SPList mSPList;
        private System.Guid mSiteId;
        private System.Guid mWebId;
        private System.Guid mListId;
        private System.String mFolderPath;
        private SqlConnection mConn;
        private SqlCommand mCmd;
        private XmlElement mResult;
        private XmlDocument doc;
        private string mError;
        private int mTopSiteCount;
        private int mItemCount;
        /// <summary>
        /// These two counters are static, so all instances read and write the same values.
        /// </summary>
        private static int order;
        private static int attachmentPosition;
        private bool mIsTestPath;
        private bool mIsRequestPath;
        private string mPathMessage;
        private string errMsg;
        private static string mContentTypeGroup;
        private static string mColumnGroup;
        private static System.Collections.Hashtable htLanguage;
        private static SPLanguage languageDefault;
        private static Dictionary<int, System.String> dictIdName;
        private static SPWebTemplateCollection collectionWebTemplates;
        private static SPWebTemplateCollection collectionCustomWebTemplates;
    }

    [AveVersion("$Revision: 103703 $")]
    internal class SiteLevelDeployManagerBrowserMain
    {
        private static EvtaBex mLog;
        private System.DateTime mDeadLine;
        private AveMQClient mClient;
    }
}

/*
 * Declares the state of five SharePoint-facing classes. ReplicatorBrowser tracks one position in
 * the farm, web application, site, web, list and folder hierarchy, with SQL and XML result fields.
 * ReplicatorBrowserMain holds a deadline and an AveMQClient. ReplicatorSPChecker keeps sites and
 * webs by string key. ReplicatorSearch has URL-prefix and path-flag constants.
 * SecurityTrimmingUtility holds two static string maps. Static fields, including each class's
 * logger, are shared by every instance in the process.
 */
using Ralmeno.Replicator;
using System;
using System.IO;
using System.Xml;
using System.Xml.XPath;
using System.Data.SqlClient;
using System.Security.Principal;
using System.Collections;
using System.Collections.Generic;
using System.Management;
using Microsoft.SharePoint;
using Microsoft.SharePoint.Administration;
using Microsoft.SharePoint.Utilities;
using Ralmeno.Common;
using SP = Microsoft.SharePoint;

namespace Ralmeno.Replicator2010
{
    internal class ReplicatorBrowser
    {
        static EvtaBex mLog;
        private AveMQClient mClient;
        private string mBrowseMessage;
        private string mSessionId;
        private SPUrlZone mZone;
        private Guid mFarmID;
        private SPWebService mGlobalAdmin;
        private SPWebApplication mVirtualServer;
        private SPSite mSPSite;
        private SPWeb mSPWeb;
        private SPList mSPList;
        private Guid mSiteId;
        private Guid mWebId;
        private Guid mListId;
        private string mFolderPath;
        private SqlConnection mConn;
        private SqlCommand mCmd;
        private XmlElement mResult;
        private XmlDocument mDoc;
        private string mError;
        private int mTopSiteCount;
        private int mItemCount;
        /// <summary>
        /// Both counters are static and start at 0, so their values carry over between
        /// ReplicatorBrowser instances instead of resetting per object.
        /// </summary>
        private static int mOrder = 0;
        private static int mAttachmentPosition = 0;
        #region Browser - Test the Path
        private bool mIsTestPath;
        private string mErrMsg;
        /// <summary>
        /// These fields are static and shared by every ReplicatorBrowser. htLanguage starts as an
        /// empty table, while dictIdName, collectionWebTemplates and languageDefault stay null
        /// until assigned.
        /// </summary>
        private static Dictionary<int, string> dictIdName;
        private static SPWebTemplateCollection collectionWebTemplates;
        private static Hashtable htLanguage = new Hashtable();
        private static SPLanguage languageDefault;

        private bool mIsSPCheck = false;
        private bool isRequestPath;
        private string mPathMessage;
        private string parentFullPath;
        #endregion
    }

    #region ReplicatorBrowserMain class
    internal class ReplicatorBrowserMain
    {
        static EvtaBex mLog;
        private DateTime mDeadLine;
        private AveMQClient mClient;
    }
    #endregion

    #region Offline SP CHECKER
    public class ReplicatorSPChecker
    {
        /// <summary>
        /// Holds SPSite and SPWeb objects by string key. Both types are disposable, so whoever
        /// fills these maps owns disposing their entries.
        /// </summary>
        private Dictionary<string, SPSite> mCheckedSite;

        private Dictionary<string, SPWeb> mCheckedWeb;
        private SPDatabase mConfigDatabase;
        private XmlDocument docNode;
        /// <summary>
        /// As a struct this defaults to a null key and Guid.Empty until it is set.
        /// </summary>
        private KeyValuePair<string, Guid> mCurrWebAppInfo;
        private static EvtaBex mLog;
    }
    #endregion

    #region Browser2010Service  class
    public class ReplicatorSearch
    {
        private const string HTTPSPREFIX = "https://";
        private const string HTTPPREFIX = "http://";
        /// <summary>
        /// The in/out search-path flags are the strings "1" and "0", not booleans.
        /// </summary>
        private const string INSEARCHPATH = "1";
        private const string OUTSEARCHPATH = "0";
        private static EvtaBex mLog;
        private int lcid;
        private string mWebAppUrl;
        private string mSiteUrl;
        private string mLoginName;
        private string mTypedInUrl;
        private string languageDisplayName;
        private Dictionary<int, string> dictIdName;
        /// <summary>
        /// Only mMappingPath is created with the object. dictIdName and collectionWebTemplates here
        /// are per-instance and null until assigned, unlike the static fields with the same names
        /// in ReplicatorBrowser.
        /// </summary>
        private Dictionary<string, string> mMappingPath = new Dictionary<string, string>();
        private SPWebTemplateCollection collectionWebTemplates;
        private string mSiteFullUrl;
    }
    #endregion

    #region Security Trimming
    public class SecurityTrimmingUtility
    {
        /// <summary>
        /// Both maps are created once per process, so entries added persist for every use of
        /// SecurityTrimmingUtility.
        /// </summary>
        private static Dictionary<string, string> formatedUsers = new Dictionary<string, string>();
        private static Dictionary<string, string> formatedDomain = new Dictionary<string, string>();
    }
    #endregion
}

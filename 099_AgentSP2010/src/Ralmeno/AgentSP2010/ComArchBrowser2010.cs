/*
 * Declares two classes that hold only fields and have no methods. The browser class holds session,
 * site, web and list identifiers, SQL and XML handles, filter patterns and counters. The main
 * class holds a log, a client, a deadline and an elevated-code delegate.
 */
using System;
using System.Runtime;
using System.Runtime.InteropServices;
using System.Collections;
using System.Windows.Forms;
using System.Data.SqlClient;
using Ralmeno.Common;
using Microsoft.SharePoint;
using Microsoft.SharePoint.Administration;
using System.Xml;
using System.Security.Cryptography;

namespace Ralmeno.AgentSP2010
{
    class ComArchBrowser2010
    {
        string mBrowseMessage;
        /// <summary>
        /// Static, so a single log object is shared by every browser instance.
        /// </summary>
        static EvtaBex mLog = new EvtaBex();
        private AveMQClient mClient = new AveMQClient();
        String mSessionId;
        SPWebService mGlobalAdmin;
        SPWebApplication mVirtualServer;
        Guid mSiteId;
        Guid mWebId;
        Guid mListId;
        String mFolderPath;
        SqlConnection mConn = null;
        SqlCommand mCmd = null;
        XmlElement mResult = null;
        XmlDocument doc = null;
        String mError = null;
        int mTopSiteCount = 0;
        int mItemCount = 0;
        /// <summary>
        /// These statics, along with imageTable below, belong to the type rather than to each
        /// browser, so every instance sees the same list, counters and table.
        /// </summary>
        static ArrayList listFilter = new ArrayList();
        static int order = 0;
        static int attachmentPosition = 0;

        bool mIsFilterMode = false;
        string mFilterMode = null;
        string[] mSiteRegexPattern = null;
        string mInput;
        string mFilter;

        int mInclusionCount = 0;
        string[] mInclusionRegexPattern = null;

        int mExclusionCount = 0;
        string[] mExclusionRegexPattern = null;

        static Hashtable imageTable = new Hashtable();
        int mPreview = 0;

        int mSiteAuditSettings = 0;

        //site url mapping
        Hashtable mUrlMapping = new Hashtable();
    }

    internal class ComArchBrowserMain2010
    {
        public static EvtaBex mLog = new EvtaBex();
        static Hashtable UrlMapping = new Hashtable();
        /// <summary>
        /// Set to the moment each instance is created, because field initializers run during
        /// construction.
        /// </summary>
        private DateTime mDeadLine = DateTime.Now;
        private AveMQClient mClient = new AveMQClient();
        static SPSecurity.CodeToRunElevated elevatedCode;
    }
}

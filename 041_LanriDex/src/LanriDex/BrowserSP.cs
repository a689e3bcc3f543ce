using System;
using System.IO;
using System.Runtime.InteropServices;
using System.Security.Principal;
using Ralmeno.Common;
using Microsoft.Win32;
using GlobalAdmin = Microsoft.SharePoint;
using System.Collections.Generic;
using System.Xml;
using System.Collections;
using System.Data.SqlClient;
using Microsoft.SharePoint;
using Microsoft.SharePoint.Administration;
using System.Security.AccessControl;
namespace LanriDex {
    /// <summary>
    /// Interchanges with SP server.
    /// </summary>
    ///
    [AveVersionAttribute("$Revision: 114933 $")]
    public partial class BrowserSP : System.IDisposable {
        // Web Service
        private GlobalAdmin.Administration.SPWebService mGlobalAdmin;
        // A SharePoint VirtualServer
        private GlobalAdmin.Administration.SPWebApplication mVirtualServer;
        // Id for SPSite
        private Guid mSiteId;
        // Id for SPWeb
        private Guid mWebId;
        // Id for List
        private Guid mListId;
        // Folder Path
        private string mFolderPath;
        // Log object
        private static EvtaBex mLog = EvtaBex.GetLogger("BrowserSP");
        private string mError;
        private SqlCommand mCmd;
        private string mBrowserDir;
        // File prefix
        private string mFilePrefix;
        // Connection to sql
        private SqlConnection mConn;
        private int rs;
        // Top element of the output XML
        private XmlElement mResult;
        private int mTopSiteCount;
        private int haveFolder;
        private int startFile;
        // DOM to save the XML results.
        private XmlDocument mDoc;
        private int mItemCount;
        /// <summary>
        /// Hashtable is untyped: keys and values come back as object and need casts.
        /// </summary>
        private Hashtable mSupportLists;

        /// <summary>
        /// Static, so one value is shared by every BrowserSP instance. Successive or concurrent
        /// browses see each other's value unless it is reset.
        /// </summary>
        private static int mOrder;
        private static int mAttachmentPosition;

        private int type;
        private string errMsg;
        private string outputMessage;

        private bool mIsNeedElevatedPrivileges;
        /// <summary>
        /// One copy is shared by all instances of this class. It is null until assigned, so a
        /// lookup has to handle the unset case.
        /// </summary>
        static Dictionary<string, int> ImageMapping = null;
    }
}

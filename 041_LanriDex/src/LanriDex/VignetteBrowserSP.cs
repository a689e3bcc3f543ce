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
    [AveVersionAttribute("$Revision: 113213 $")]
    public partial class VignetteBrowserSP : System.IDisposable {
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
        private static EvtaBex mLog = EvtaBex.GetLogger("VignetteBrowserSP");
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
        /// Untyped Hashtable: keys and values come back as object and need casts.
        /// </summary>
        private Hashtable mSupportLists;

        /// <summary>
        /// Static and separate from BrowserSP's field of the same name. The two classes never share
        /// this counter, but all VignetteBrowserSP instances do.
        /// </summary>
        private static int mOrder;
        private static int mAttachmentPosition;

        private int type;
        private string errMsg;
        private string outputMessage;

        private bool mIsNeedElevatedPrivileges;
        /// <summary>
        /// One mapping per class, shared by every VignetteBrowserSP instance and null until
        /// assigned.
        /// </summary>
        static Dictionary<string, int> ImageMapping = null;
    }
}

/*
 * Holds the state of a SharePoint 2010 web backup. This includes a byte buffer, an XML document
 * with file-header and error elements, a SQL connection and command, and the web application being
 * processed. It also keeps network storage credentials and per-run counters for sites, webs and
 * size. It imports GetDiskFreeSpaceEx so that the free space on a target path can be queried.
 */
using System;
using System.IO;
using System.Xml;
using System.Collections;

using System.Data.SqlClient;
using System.Runtime.InteropServices;

using Microsoft.SharePoint;
using Microsoft.SharePoint.WebPartPages;
using System.Security;
using System.Security.Principal;
using Microsoft.Win32.SafeHandles;
using System.Runtime.CompilerServices;

#region SP2010 Architects
using Microsoft.SharePoint.Administration;
#endregion

namespace Ralmeno.AgentSP2010
{
    public class SP2010WebBackup
    {
        #region Constants
        private const int BUFFER_SIZE = 65536;
        #endregion

        #region Variables
        static Ralmeno.Common.EvtaBex mLog;
        private byte[] mBuffer;
        private SPWebService mGA;
        private Ralmeno.FileTransfer.IFileSender mFTC;

        private XmlDocument mDoc;
        private XmlElement fileHeaderXml;
        private XmlElement errorXml;
        private System.IO.StreamWriter sw;
        private string mStsCmd;
        public SPWebApplication mVirtualServer;
        private SqlConnection mConn;
        private SqlCommand mCmd;
        private Guid mDBId;
        private Guid mSiteId;
        private int mlogLevel;
        /// <summary>
        /// These are static, so the megabyte totals are shared by every SP2010WebBackup instance in
        /// the process rather than kept per object.
        /// </summary>
        public static int siteDataMb = 0;
        public static int unCountDataMb = 0;

        private ArrayList mItems;
        private ArrayList mSubItems;

        private bool mCompressBackupFile = false;
        private bool useStsAdm = false;
        public string mNetStorePath = "";
        public String mNetDomain = "";
        public String mNetUser = "";
        public String mNetPassword = "";

        //Logic related Variables
        private string mWebUrl;
        private string mSiteUrl;
        private int mSiteCount, mFaultSiteCount;
        private long mSize;
        private int mWebCount, mFaultWebCount;
        private string mWebTitle;
        private string mWebAppUrl;
        private bool mIsSkiped;
        #endregion
        /// <summary>
        /// The A entry point takes the path as an ANSI string. The three out values are byte
        /// counts, and a nonzero return means the call succeeded.
        /// </summary>
        [DllImport("kernel32.dll", EntryPoint = "GetDiskFreeSpaceExA")]
        [MethodImplAttribute(MethodImplOptions.NoInlining)]
        public static extern int GetDiskFreeSpaceEx(string lpRootPathName, out long lpFreeBytesAvailable, out long lpTotalNumberOfBytes, out long lpTotalNumberOfFreeBytes);
    }
}

/*
 * Holds the state for backing up SharePoint 2010 sites. This includes a transfer buffer, the web
 * service, the web application and a file sender. An XML document carries the file header and
 * error elements, and a SQL connection and command go with a database id. The class also keeps
 * network storage credentials and running totals of sites, failed sites and bytes.
 */
using System;
using System.Collections;
using System.Data.SqlClient;
using System.Runtime.InteropServices;
using System.Runtime.CompilerServices;
using System.Xml;
using System.Timers;
using System.Security.Principal;
using Microsoft.SharePoint.Administration;

using Ralmeno.FileTransfer;
using Ralmeno.Common;
using Ralmeno.Globalmethods;

namespace Ralmeno.AgentSP2010
{
    public class SP2010SiteBackup
    {
        /// <summary>
        /// 1024 * 64 = 65536 bytes per buffer.
        /// </summary>
        private const int BUFFER_SIZE = (1024 * 64);
        private byte[] mBuffer;

        private SPWebService mGA;

        private IFileSender   mFTC;

        XmlDocument mDoc;
        XmlElement fileHeaderXml;

        XmlElement errorXml;
        private static EvtaBex mLog;

        public SPWebApplication mVirtualServer;
        // sql
        SqlConnection mConn;
        SqlCommand    mCmd;
        Guid          mDBId;

        int           mlogLevel;
        /// <summary>
        /// The network store path and credentials start as empty strings, not null.
        /// </summary>
        public	string	mNetStorePath	= "";
		public	string	mNetDomain		= "";
		public	string	mNetUser		= "";
		public	string	mNetPassword	= "";
        string		mSiteUrl		= "";
        /// <summary>
        /// Both site counters start at zero.
        /// </summary>
        int			mSiteCount		= 0;
        int			mFaultSiteCount = 0;
        /// <summary>
        /// A 64-bit total can exceed the roughly 2 GB limit of an int.
        /// </summary>
        Int64		mSize			= 0;
        string mWebAppUrl;
        bool        mIsSkiped = false;
        #region PInvoke

        /// <summary>
        /// Binds the ANSI export, so the path is marshalled as an ANSI string. A nonzero return
        /// means success, and the three outputs are byte counts.
        /// </summary>
        [DllImport("kernel32.dll", EntryPoint = "GetDiskFreeSpaceExA")]
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static extern int GetDiskFreeSpaceEx(
            string lpRootPathName,
            out long lpFreeBytesAvailable,
            out long lpTotalNumberOfBytes,
            out long lpTotalNumberOfFreeBytes);

        #endregion PInvoke

        private enum SiteLockStatus
        {
            /// <summary>
            /// Values are explicit, ordered from no restriction (0) to no access (3).
            /// </summary>
            NoLock = 0,
            AddingContentPrevent = 1,
            ReadOnly = 2,
            NoAccess = 3
        }
        
        /// <summary>
        /// Untyped lists, so items must be cast back to their type when read.
        /// </summary>
        ArrayList mItems = new ArrayList();
        ArrayList mSubItems = new ArrayList();
    }
}

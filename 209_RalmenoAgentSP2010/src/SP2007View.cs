/*
 * Holds the state for one SharePoint view. This is the web application and web service objects,
 * the site, web, list and database GUIDs, a folder path, and a SQL connection and command. Outside
 * code reaches the public mViewType field and the archiver flag, which is a plain read/write
 * property.
 */
namespace Ralmeno.AgentSP2010
{
    using System;
    using System.Web;
    using System.Windows.Forms;
    using System.Data.SqlClient;
    using System.Data.Common;
    using System.Xml.Schema;
    using System.Xml.Serialization;
    using Ralmeno.Common;
    using Ralmeno.Discovery;
	
	using Microsoft.SharePoint;
	using Microsoft.SharePoint.Administration;
	using Microsoft.SharePoint.WebPartPages;
	using Microsoft.SharePoint.Client;

    [AveVersion(@"$Revision: 112856 $")]
    public class SP2007View
    {
        /// <summary>
        /// The logger is static, so every view instance writes to the same one.
        /// </summary>
        private static EvtaBex mLog;
        public char mViewType;
        private SPWebApplication mVirtualServer;
        private SPWebService mGlobalAdmin;
        private bool mIsPortalSite;
        private Guid mSiteId;
        private Guid mWebId;
        private Guid mListId;
        private Guid mDBId;
        private string mFolderPath;

        private SqlConnection mConn;
        SqlCommand mCmd;

        private bool mArchiverDiscover;
         public bool ArchiverDiscover
         {
             get { return mArchiverDiscover; }
             set { mArchiverDiscover = value; }
         }
    }
}

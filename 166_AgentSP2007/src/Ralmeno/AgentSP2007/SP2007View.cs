/*
 * Keeps the scope of a SharePoint view: the view type, the web application and web service, the
 * site, web, list and database ids, a folder path, a SQL connection and command, and a flag for
 * archiver discovery.
 */
using System;
using Microsoft.SharePoint.Administration ;
using Ralmeno.Common;
using Ralmeno.AgentDataService;
using Microsoft.SharePoint;
using Ralmeno.MPP;
using Microsoft.SharePoint.Utilities;
using Ralmeno.Common.i18n;
using System.Data.SqlClient;
using Microsoft.SharePoint.WebPartPages;
namespace Ralmeno.AgentSP2007 {
    [AveVersion("$Revision: 116186 $")]
    public class SP2007View {

        static EvtaBex mLog = EvtaBexFactory.GetLogger();

        public char mViewType;
        Microsoft.SharePoint.Administration.SPWebApplication mVirtualServer;
        Microsoft.SharePoint.Administration.SPWebService mGlobalAdmin;

        bool mIsPortalSite = false;

        /// <summary>
        /// All four ids start as Guid.Empty until a scope is assigned.
        /// </summary>
        Guid mSiteId = Guid.Empty;
        Guid mWebId = Guid.Empty;
        Guid mListId = Guid.Empty;
        Guid mDBId = Guid.Empty;

        string mFolderPath = null;

        SqlConnection mConn = null;
        SqlCommand mCmd = null;

        bool mArchiverDiscover = false;
        /// <summary>
        /// Exposes mArchiverDiscover, which defaults to false.
        /// </summary>
        public bool ArchiverDiscover
        {
            get { return mArchiverDiscover; }
            set { mArchiverDiscover = value; }
        }


    }
}

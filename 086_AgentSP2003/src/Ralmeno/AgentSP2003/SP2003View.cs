/*
 * Holds the state of one view onto SharePoint 2003 content. It keeps the admin objects for the
 * virtual server, the ids of the current site, web, list and database, a SQL Server connection and
 * command, two logs and URL lookup tables.
 */
using System;
using System.Runtime.InteropServices;
using System.Collections;
using Microsoft.SharePoint;
using Microsoft.SharePoint.Administration;
using System.Data.SqlClient;
using Ralmeno.Common;

namespace Ralmeno.AgentSP2003
{
    public class SP2003View
    {
        /// <summary>
        /// Starts as the invalid view type.
        /// </summary>
        public char mViewType = MetabaseType.eMBT_INVALID;

        // SP admin
		private SPGlobalAdmin mGlobalAdmin;
		private SPVirtualServer mVirtualServer;

        // Web area info.
        private bool mIsPortalSite;
        private Guid mSiteId;
        private Guid mWebId;
        private Guid mListId;
        private Guid mDBId;

        private bool mSystemFolder;
        private string mFolderPath;

        // Data base
        private SqlConnection mConn;
        private SqlCommand mCmd;
        private System.Diagnostics.EventLog mLog = null;
        private EvtaBex mmLog = null;

        /// <summary>
        /// Only this map is created with the object. mDesMappingUrl has no initializer and starts
        /// null.
        /// </summary>
        private Hashtable mWebAreaMap = new Hashtable();
        private string mVirtualServerUrl;
        private string mSiteUrl;
        private bool mPortalSite;
        public string mRootDir;
        private Hashtable mDesMappingUrl;
    }
}

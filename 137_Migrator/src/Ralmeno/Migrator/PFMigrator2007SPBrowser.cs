/*
 * Holds the state for browsing a SharePoint 2007 farm: request and response messages, the web
 * application and farm service, site, web and list ids, a SQL connection and an XML result.
 */
using System;
using System.Data.SqlClient;
using System.Xml;

using Microsoft.SharePoint;
using Microsoft.SharePoint.Administration;

using Ralmeno.Common;

namespace Ralmeno.Migrator
{
    [AveVersion("$Revision: 103701 $")]
    class PFMigrator2007SPBrowser
    {
        /// <summary>
        /// Static, so every instance shares one logger.
        /// </summary>
        private static EvtaBex mLog;

        private AveMessage mRequestMessage;
        private AveMessage mResponseMessage;
        public char mBrowseType;
        private SPWebApplication mVirtualServer;
        private SPWebService mGlobalAdmin;
        private bool mGetArea;
        private Guid mSiteId;
        private Guid mWebId;
        private Guid mListId;
        private string mFolderPath;
        private SqlConnection mConn;
        private SqlCommand mCmd;
        private XmlElement mResult;
        XmlDocument doc;
        private string mError;
        private int mTopSiteCount;
    }
}

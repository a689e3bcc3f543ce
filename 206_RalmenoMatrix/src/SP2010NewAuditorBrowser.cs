/*
 * Keeps the fields for one browse session: message client, browse message, session id, XML
 * document, SQL connection and command, and site and web GUIDs.
 */
using System;
using System.Data.SqlClient;
using System.Xml;
using System.Net.Sockets;
using Ralmeno.Common;
using Microsoft.SharePoint.Administration;

namespace Ralmeno.Matrix
{
    class SP2010NewAuditorBrowser
    {
        private static EvtaBex mLog = SP2010NewAuditorBrowserMain.mLog;
        private AveMQClient mClient;
        private string mBrowseMessage;
        private string mSessionId;

        private XmlDocument mDoc = new XmlDocument();
        private string mRootUrl;

        private SqlConnection mConn;
        private SqlCommand mCmd;
        private string mWebAppUrl;
        private String mSiteRelateUrl;
        private Guid mSiteId;
        private Guid mWebId;

        private DateTime mJavaData;

        /// <summary>
        /// Auto-property with its own hidden backing field, so setting it leaves mWebAppUrl
        /// unchanged.
        /// </summary>
        public string WebAppUrl { get; set; }
    }
}

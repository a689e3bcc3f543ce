/*
 * Holds the state of one browse: message client, session, error text, site, web and list
 * identifiers, SQL connection and command, and XML result.
 */
using System;
using System.Xml;
using System.Security.Principal;
using System.Data.SqlClient;

using Ralmeno.Common;

namespace Ralmeno.Sms
{
    class AveSPFarm2007FEWBrowser
    {
        private static EvtaBex mLog = EvtaBex.getInstance();
        private AveMQClient mClient;
        private String mBrowseMessage;
        private String mSessionId;
        private String mError;

        private Guid mSiteId;
        private Guid mWebId;
        private Guid mListId;
        private String mSiteUrl;
        private String mFolderPath;

        SqlConnection mConn;
        SqlCommand mCmd;

        private XmlElement mResult;
        XmlDocument doc;

        /// <summary>
        /// Starts at 0 for each new instance.
        /// </summary>
        private int haveFolder = 0;
    }
}

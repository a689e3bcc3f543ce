/*
 * Describes one node's location by site, web, list and folder identifiers, plus URLs, list name
 * and folder path, with SQL objects.
 */
using System;
using System.Data.SqlClient;
using Ralmeno.Common;

namespace Ralmeno.Sms
{
    class FullPathNode
    {
        private static EvtaBex mLog = EvtaBex.getInstance();
        private string mError;
        public Guid mSiteId;
        public Guid mWebId;
        public Guid mListId;
        public Guid mFolderId;
        public String mSiteUrl;
        public String mWebUrl;
        public String mListName;
        public String mFolderPath;

        private SqlConnection mConn;
        private SqlCommand mCmd;
    }
}

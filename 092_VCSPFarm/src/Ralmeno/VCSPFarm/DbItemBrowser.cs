/*
 * Holds the state of the database item browser. It keeps two SQL connection and command pairs, a
 * request and a result XmlDocument, and the target server, database and credentials. A static
 * crypto object and the list icon mapping are shared by all instances.
 */
using System;
using System.Collections;
using System.Data.SqlClient;
using System.Xml;

using Ralmeno.Common;

namespace Ralmeno.VCSPFarm
{
    public partial class DbItemBrowser : IBrowseProcess, IDisposable
    {
        private static AveCrypto cryptopass = new AveCrypto();
        private SqlCommand cmd;
        private SqlCommand otherCmd;
        private SqlConnection conn;
        private SqlConnection otherConn;
        private XmlDocument doc;
        private XmlDocument resultDoc;
        private string errMsg;
        private string message;
        private static EvtaBex mlog;
        private AveMQClient mqClient;
        private string sessionId;

        private string dbServer;
        private string dbName;
        private string dbUser;
        private string dbPassword;

        /// <summary>
        /// The table is public and static, so any code in the process can read or replace it.
        /// </summary>
        public static Hashtable ListIconUrlMapping;
    }
}

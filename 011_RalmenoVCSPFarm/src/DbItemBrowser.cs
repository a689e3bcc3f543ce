/*
 * Holds the state of a database-item browse process: a message-queue client and session, XML
 * documents for input and results, two SQL connection and command pairs, and database server
 * credentials. ItemType gives the string code for each kind of item.
 */
using System.Collections.Generic;
using System.Data.SqlClient;
using System.IO;
using System.ServiceModel;
using System.ServiceModel.Description;
using System.Net.Security;
using System.Security.Principal;
using System.Xml;
using System.Security.AccessControl;
using Ralmeno.Common;

namespace Ralmeno.VCSPFarm
{
    public partial class DbItemBrowser : IBrowseProcess
    {
        AveMQClient mqClient = null;

        string sessionId = null;

        string message = null;

        static EvtaBex mlog = EvtaBex.Instance;       

        XmlDocument doc;

        SqlConnection conn;

        SqlCommand cmd;

        /// <summary>
        /// A second connection and command pair, kept separate from conn and cmd.
        /// </summary>
        SqlConnection otherConn;

        SqlCommand otherCmd;

        XmlDocument resultDoc;

        string errMsg = string.Empty;

        static AveCrypto cryptopass = new AveCrypto();

        string dbServer = string.Empty;
        string dbName = string.Empty;
        string dbUser = string.Empty;
        string dbPassword = string.Empty;
    }

    /// <summary>
    /// Codes are strings, so they compare as text, not numbers; FileVersion 510 sits just after
    /// File 500, while the other kinds are 100 apart.
    /// </summary>
    public class ItemType
    {
        public const string Database = "10";
        public const string Site = "100";
        public const string Web = "200";
        public const string List = "300";
        public const string Folder = "400";
        public const string File = "500";
        public const string FileVersion = "510";
    }
}

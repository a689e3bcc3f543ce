/*
 * Declares a worker with a request string and a shared log, plus DBInfo, a mutable record of a
 * database's server, name, credentials and size.
 */
using Ralmeno;
using Ralmeno.SPDR2007HAMessage;
using Ralmeno.Common;
using System.Security.Cryptography;
using Ralmeno.SPDR2007HAUtility;
using System.Data.SqlClient;
using System.Data.Sql;

namespace Ralmeno.SPDR2007HACollectMiscInfo
{
    class ConfigDBWorker
    {
        private string mRequest = null;
        /// <summary>
        /// Being static, one log serves every ConfigDBWorker.
        /// </summary>
        private static EvtaBex mLog = null;
    }

    class DBInfo
    {
        public string mServerName = null;
        public string mDBName = null;
        public string mUser = null;
        public string mPassword = null;
        public long mDBSize = 0L;
    }
}

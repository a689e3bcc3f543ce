/*
 * Bundles a SqlConnection, SqlCommand and SqlDataReader as public fields, together with its
 * connection string and a command timeout value of 600.
 */
using System;
using System.Data.SqlClient;
using System.Data.Common;
using System.Reflection;
using Ralmeno.Common;

namespace Ralmeno.AgentSP2007
{
    /// Summary description for AveSqlConnection.
    public class AveSqlConnection : IDisposable
    {
        /// <summary>
        /// Static, so all instances share one logger, named after the executing assembly's full
        /// name.
        /// </summary>
        static internal EvtaBex mLog = new EvtaBex(Assembly.GetExecutingAssembly().ToString());

        #region Fields

        int CommandTimeOut = 600;

        string mConnectionString;
        public SqlConnection mConn;
        public SqlCommand mCmd;
        public SqlDataReader mDataReader;
        #endregion
    }
}

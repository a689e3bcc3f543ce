/*
 * Static fields shared across the program: a SharePoint site, SQL connection string, connection
 * and command, a restore count, and a queue of stub file records.
 */
namespace Ralmeno.AgentSP2007
{
    using Microsoft.SharePoint;
    using System;
    using System.Collections.Generic;
    using System.Data.SqlClient;
    using System.Runtime.CompilerServices;

    internal partial class Program
    {
        /// <summary>
        /// 0xe10 is 3600.
        /// </summary>
        public const int SQL_COMMAND_TIMEOUT = 0xe10;
        public static int restorenumber;
        public static SPSite mSite;
        public static string mConnStr;
        public static SqlConnection mConn;
        public static SqlCommand mCmd;
        public static List<StubFileInfo> stubQueue;
    }
}

/*
 * One part of a partial IDisposable class holding a site URL, a SqlConnection and a SqlCommand;
 * its Dispose releases the command and then the connection, skipping whichever is null.
 */
#region

using System;
using System.Data.SqlClient;

#endregion

namespace Ralmeno.AgentSP2007
{
    public partial class MossDBManager : IDisposable
    {
        private string mNowSiteUrl;


        private SqlConnection mSqlConnection;

        private SqlCommand mSqlCommand;

        public SqlCommand SqlCommand
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get
            {
                return default(SqlCommand);
            }
        }

        /// <summary>
        /// Static, so one instance can be shared by every caller in the AppDomain.
        /// </summary>
        private static MossDBManager mInstance;

        public void Dispose()
        {
            // Command first, then connection, each null-checked so Dispose still runs if either
            // was never assigned.
            if (mSqlCommand != null)
                mSqlCommand.Dispose();
            // Disposing a SqlConnection closes it if still open; with pooling on, the physical
            // connection goes back to the pool.
            if (mSqlConnection != null)
                mSqlConnection.Dispose();
        }
    }
}

/*
 * One part of a partial IDisposable class; its Dispose releases just the connection inside
 * mSqliteDB and leaves other state alone.
 */
#region

using System;
using System.Data.SQLite;
using Ralmeno.Common;

#endregion

namespace Ralmeno.AgentSP2007
{
    public partial class InternalLink : IDisposable
    {
        private SqliteDB mSqliteDB;

        private static EvtaBex mLog;

        public void Dispose()
        {
            // Both null checks are needed: if mSqliteDB or its mConn was never assigned,
            // dereferencing it would throw NullReferenceException.
            if (mSqliteDB != null && mSqliteDB.mConn != null)
                mSqliteDB.mConn.Dispose();
        }
    }
}

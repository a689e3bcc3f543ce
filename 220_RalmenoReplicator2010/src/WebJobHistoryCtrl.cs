/*
 * A static class holding a shared logger sits beside a plain progress record with total, finished,
 * sent and received counts and a 64-bit transferred-data total.
 */
using Ralmeno.Common;
using System.Data.SqlClient;

namespace Ralmeno.Replicator2010
{
    #region WebJobProgress

    public static class WebJobHistoryCtrl
    {
        static EvtaBex mLog = EvtaBex.Getlogger();
    }

    public class WebJobProgress
    {
        public int TotalCount;
        public int FinishedCount;

        public int SendCount;
        public int ReceiveCount;

        public long DataTransfered;
    }

    #endregion
}

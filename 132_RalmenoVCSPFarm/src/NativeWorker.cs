/*
 * Base worker state: a logger, a configuration left null until assigned, a job report path, a
 * report-thread stop flag and a failed-node string map.
 */
using System.Data.SqlClient;

using Ralmeno.Common;
using Ralmeno.Common.Native;
using System.Collections.Generic;

namespace Ralmeno.VCSPFarm
{
    class NativeWorker
    {
        protected EvtaBex mLog = new EvtaBex();
        protected MemberControlConfig mConfig = null;
        protected string mJobReportFilePath;

        private bool KillJobProgressReportThread = false;

        private Dictionary<string, string> failNode = new Dictionary<string, string>();
    }
}

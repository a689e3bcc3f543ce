/*
 * Report data policy with its own static logger, keeping a job id string that starts null.
 */
using Ralmeno.Common;
using Ralmeno.Replicator;

namespace Ralmeno.Replicator
{
    public class TransDataToSourcePeer_Sencondary : IReportDealDataPolicy
    {
        private string m_JobId = null;
        protected static EvtaBex mLog = EvtaBex.getLogger(typeof(TransDataToSourcePeer_Sencondary));
    }
}

/*
 * Static JobHistoryCtrl class holding an EvtaBex instance for its type.
 */
namespace Ralmeno.Replicator
{
    using Ralmeno.Common;

    [AveVersion("$Revision: 103701 $")]
    public static class JobHistoryCtrl
    {
        private static EvtaBex mLog = EvtaBex.GetLogger(typeof(JobHistoryCtrl));
    }
}

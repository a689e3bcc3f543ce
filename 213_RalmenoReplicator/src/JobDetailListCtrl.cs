/*
 * Static JobDetailListCtrl class holding an EvtaBex instance obtained for its type.
 */
namespace Ralmeno.Replicator
{
    using Ralmeno.Common;

    [AveVersion("$Revision: 103701 $")]
    public static class JobDetailListCtrl
    {
        private static EvtaBex mLog = EvtaBex.GetLogger(typeof(JobDetailListCtrl));
    }
}

/*
 * Declares FailedReportCtrl with a static EvtaBex instance keyed to its type.
 */
namespace Ralmeno.Replicator
{
    using Ralmeno.Common;

    [AveVersion("$Revision: 103701 $")]
    public class FailedReportCtrl
    {
        private static EvtaBex mLog = EvtaBex.GetLogger(typeof(FailedReportCtrl));
    }
}

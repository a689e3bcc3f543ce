/*
 * Declares HistorySmallJobFullPathCtrl with a static EvtaBex instance for its type.
 */
namespace Ralmeno.Replicator
{
    using Ralmeno.Common;

    public class HistorySmallJobFullPathCtrl
    {
        private static EvtaBex mLog = EvtaBex.GetLogger(typeof(HistorySmallJobFullPathCtrl));
    }
}

/*
 * Report data policy implementing IReportDealDataPolicy with its own static logger.
 */
using Ralmeno.Common;

namespace Ralmeno.Replicator
{
    public class TransDataToMemo : IReportDealDataPolicy
    {
        private static EvtaBex mLog = EvtaBex.getLogger(typeof(TransDataToMemo));
    }
}

/*
 * Base format type with a shared static logger and a null-initialized summary string.
 */
using Ralmeno.Common;

namespace Ralmeno.Replicator
{
    public class ReportContentFormatBase : IReportContentFormat
    {
        protected static EvtaBex mLog = EvtaBex.getLogger(typeof(ReportContentFormatBase));
        protected string mSummaryStr = null;
    }
}

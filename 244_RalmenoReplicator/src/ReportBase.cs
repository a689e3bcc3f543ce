using Ralmeno.Common;

namespace Ralmeno.Replicator
{
    /// <summary>
    /// Subclasses reach both the report queue and the data policy through protected fields.
    /// </summary>
    public class ReportBase
    {
        protected static EvtaBex mLog = EvtaBex.getLogger(typeof(ReportBase));
        /// <summary>
        /// the container of the final report content
        /// </summary>
        protected ReportItemQueue mReportQueue;
        
        /// <summary>
        /// geting report content from memory or sqlite by miniJobID
        /// </summary>
        protected IReportDealDataPolicy mDealDataPolicy;
    }
}

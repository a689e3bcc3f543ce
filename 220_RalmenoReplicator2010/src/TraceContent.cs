/*
 * Plain record pairing a trace category and instance name with a total duration.
 */
namespace Ralmeno.Replicator2010
{
    public class TraceContent
    {
        public TraceCategory mCategory;
        public long mTotalDuration;
        public string mInstance;
    }
}

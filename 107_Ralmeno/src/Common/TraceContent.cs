/*
 * Holds one trace record: category, instance name and total duration.
 */
namespace Ralmeno.Common
{
    public class TraceContent
    {
        public TraceCategory mCategory;
        public string mInstance;
        public long mTotalDuration;
    }
}

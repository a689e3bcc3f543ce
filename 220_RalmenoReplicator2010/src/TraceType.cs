/*
 * Read-only pair of a trace category and an instance name.
 */
namespace Ralmeno.Replicator2010
{
    public class TraceType
    {
        public readonly TraceCategory Category;
        public readonly string Instance;
    }
}

/*
 * Identifies a trace by category, instance and scope, all readonly.
 */
namespace Ralmeno.Common
{
    public class TraceType
    {
        public readonly TraceCategory Category;
        public readonly string Instance;
        public readonly string Scope;
    }
}

/*
 * Shares two report constants: a 180-second timeout and a 100-entry queue length.
 */
using Ralmeno.Common;

namespace Ralmeno.Replicator
{
    [AveVersion("$Revision: 107274 $")]
    public class CommomClass
    {
        public const int REPORT_TIMEOUT       = 180; // unit: sec.

        public const int REPORT_QUEUELEN      = 100; // unit: counts.
    }
}

/*
 * Keeps a logger and a static field of its own type, which can hold one instance shared across the
 * process.
 */
using System.Runtime.CompilerServices;

using Ralmeno.Common;

namespace Ralmeno.Replicator
{
    [AveVersion("$Revision: 103701 $")]
    public class DumpLoadFileHandler
    {
        private static EvtaBex mLog = EvtaBex.GetInstance(System.Reflection.MethodInfo.GetCurrentMethod().DeclaringType);

        private static DumpLoadFileHandler mFileHandler;
    }
}

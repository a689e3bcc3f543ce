/*
 * Keeps one LoadConfig in a static field shared by all instances, plus a logger for each instance.
 */
using Ralmeno.Common;
using System.Runtime.CompilerServices;

namespace Ralmeno.Replicator
{
    public class DumpAndLoadConflict
    {
        static LoadConfig mConfig;

        EvtaBex mLog = EvtaBex.GetInstance(System.Reflection.MethodInfo.GetCurrentMethod().DeclaringType);
    }
}

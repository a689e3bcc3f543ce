/*
 * Declares LastDumpTimeCtl with a static EvtaBex instance for its type.
 */
namespace Ralmeno.Replicator
{
    using Ralmeno.Common;

    public class LastDumpTimeCtl
    {
        private static EvtaBex mLog = EvtaBex.GetLogger(typeof(LastDumpTimeCtl));
    }
}

/*
 * Gives every command handler class one static log field, shared across all subclasses.
 */
using Ralmeno.Common;

namespace Ralmeno.Replicator
{
    public class BaseCommandHandler
    {
        protected static EvtaBex mLog;
    }
}

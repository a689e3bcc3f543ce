/*
 * Static class, so it cannot be instantiated; its logger is the shared default.
 */
using Ralmeno.Common;
using Microsoft.SharePoint;

using Ralmeno.AgentSP2007;

namespace Ralmeno.AgentSP2007
{
    static class HoldItem
    {
        private static EvtaBex mLog = EvtaBex.DefaultLogger;
    }
}

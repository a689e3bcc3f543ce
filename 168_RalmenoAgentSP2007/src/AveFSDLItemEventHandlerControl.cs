/*
 * An item event receiver that holds a static restore switch, plus a shared log and an instance
 * slot.
 */
using Microsoft.SharePoint;
using Microsoft.SharePoint.Administration;

namespace Ralmeno.AgentSP2007
{
    public class AveFSDLItemEventHandlerControl : SPItemEventReceiver
    {
        public static bool DisableInRestore = false;
        private static Ralmeno.Common.EvtaBex mLog = null;
        private static AveFSDLItemEventHandlerControl mInstance = null;
    }
}

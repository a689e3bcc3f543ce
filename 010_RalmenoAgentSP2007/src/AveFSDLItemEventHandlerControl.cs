/*
 * An SPItemEventReceiver subclass whose state is all static: a logger, a public DisableInRestore
 * switch and an instance of itself.
 */
namespace Ralmeno.AgentSP2007
{
    using Ralmeno.Common;
    using Microsoft.SharePoint;

    public class AveFSDLItemEventHandlerControl : SPItemEventReceiver
    {
        private static EvtaBex mLog;

        /// <summary>
        /// Public static, so one value is shared by every instance in the AppDomain; it reads false
        /// until something sets it.
        /// </summary>
        public static bool DisableInRestore;

        private static AveFSDLItemEventHandlerControl mInstance;
    }
}

/*
 * Declares a SharePoint item event receiver that holds only static state: a shared log, an
 * instance reference and a public switch starting false.
 */
using Microsoft.SharePoint;
using Microsoft.SharePoint.Administration;
using Ralmeno.Common;
using Microsoft.SharePoint.Workflow;

namespace RalmeNo.Migrator
{
    public class AveFSDLItemEventHandlerControl : SPItemEventReceiver
    {
        private static EvtaBex mLog;

        private static AveFSDLItemEventHandlerControl mInstance;

        public static bool DisableInRestore = false;
    }
}

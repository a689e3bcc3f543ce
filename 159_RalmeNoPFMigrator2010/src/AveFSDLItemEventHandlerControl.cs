/*
 * A SharePoint item event receiver whose log, instance reference and DisableInRestore flag are
 * static, so every instance in the AppDomain shares them.
 */
using Microsoft.SharePoint;
using Microsoft.SharePoint.Administration;
using Ralmeno.Common;
using System.Data.SqlClient;
using Microsoft.SharePoint.Workflow;
using Microsoft.SharePoint.Utilities;

namespace RalmeNo.PFMigrator2010
{
    public class AveFSDLItemEventHandlerControl : SPItemEventReceiver
    {
        private static Ralmeno.Common.EvtaBex mLog;

        private static AveFSDLItemEventHandlerControl mInstance;

        public static bool DisableInRestore;
    }
}

/*
 * Holds process-wide static state for viewing: a logger, a server type code, a migration mode
 * flag, a browser that can be swapped, a shared name comparer, a browser instance and a flag for a
 * single load attempt.
 */
using Microsoft.SharePoint;
using Microsoft.SharePoint.Utilities;
using Microsoft.SharePoint.WebPartPages;

namespace Ralmeno.AgentMigratorDirect2003 
{
	public class SPViewer {
        public static Ralmeno.Common.EvtaBex mLog = new Ralmeno.Common.EvtaBex(Ralmeno.Common.EnumApplication.Agent, "SPViewer.cs");
        public static int SharepointServerType = 0;
        public static bool MigrationMode = false;
        public static ISPSBrowser mSPSBrowser = null;

        private static SPSQLItemNameComparer mNameCompare = new SPSQLItemNameComparer();   // for sorting
        /// <summary>
        /// Unlike the viewer class, this starts null and is not created here.
        /// </summary>
        private static ProtalAveBrowser PAB = null;
        private static bool tryonce_loadsps = false;
    }
}

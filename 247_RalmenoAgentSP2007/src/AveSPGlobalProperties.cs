/*
 * Holds process-wide settings in static fields. Both site-name properties return the fixed text
 * "N/A" whatever their backing fields contain.
 */
using System.Collections;
using Ralmeno.Common;
using Microsoft.SharePoint;

namespace Ralmeno.AgentSP2007
{
    public static class AveSPGlobalProperties
    {
        private static bool mIsOutOfPlaceRestore = false;

        private static Hashtable ht = new Hashtable();
        private static string mSourceSiteName = null;

        public static string SourceSiteName
        {
            get { return "N/A"; }
        }

        private static string mDestSiteName = null;

        public static string DestSiteName
        {
            get { return "N/A"; }
        }
    }
}

/*
 * Holds state for browsing a SharePoint 2007 farm: a static logger, a first-time counter, the farm
 * name, an IIS 7 flag, an environment, a client, a browse message and a session id.
 */
using System.Management;
using Ralmeno.Common;
using Microsoft.SharePoint;
using Microsoft.SharePoint.Administration;
using Microsoft.SharePoint.Utilities;

namespace Ralmeno.VCSPFarm
{
    [AveVersion("$Revision: 115840 $")]
    class AveSPFarm2007FEWBrowser
    {
        private static EvtaBex mLog;
        private static int IsFirstTime = 0;

        private static string farmname = "";
        private bool Isiis7 = false;
        /// <summary>
        /// GAC filter options: what to match on (company name, assembly name, or all) and whether
        /// matches are included or excluded.
        /// </summary>
        public enum GACFilterDetail { companyname, assemblyname, all };
        public enum GACFilterLevels { include, exclude };
        private AveEnv env;
        private AveMQClient mClient;
        string mBrowseMessage;
        string mSessionId;
    }
}

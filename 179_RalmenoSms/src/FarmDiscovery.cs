using Ralmeno.Common;
using System.Collections.Generic;

namespace Ralmeno.Sms
{
    [AveVersion("$Revision: 111890 $")]
    public class FarmDiscovery
    {
        private EvtaBex mLog;

        public BackupNode RootNode;

        private bool IsSpSearch;

        /// <summary>
        /// The exclude and include lists are separate, and nothing here stops a site from being in
        /// both.
        /// </summary>
        private List<string> siteExcludeList;

        private List<string> siteIncludeList;

        private bool ExpendToSite;
    }
}

using Microsoft.SharePoint;
using Microsoft.SharePoint.Client;
using Ralmeno.Common;
using Ralmeno.Replicator2010.Mapping;
using Ralmeno.Replicator2010.MappingUtility.Common;
using Ralmeno.Replicator2010.MappingUtility.Primary;
using Ralmeno.Replicator2010.MappingUtility.Secondary;

namespace Ralmeno.Replicator2010
{
    public static class JobDetailListCtrl
    {
        /// <summary>
        /// Static class: its logger and members are used without any instance.
        /// </summary>
        private static EvtaBex mLog;
    }
}

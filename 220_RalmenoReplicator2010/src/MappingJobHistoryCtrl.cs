using Microsoft.SharePoint;
using Ralmeno.Common;
using Ralmeno.Replicator2010.Mapping;

namespace Ralmeno.Replicator2010
{
    public static class MappingJobHistoryCtrl
    {
        private static EvtaBex mLog;
    }
}

/*
 * Static class holding a single static EvtaBex logger field.
 */
using Microsoft.SharePoint;
using Ralmeno.Common;

namespace Ralmeno.Replicator2010
{
    public static class MappingJobHistoryCtrl
    {
        private static EvtaBex mLog;
    }
}

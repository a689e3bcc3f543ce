/*
 * Static class naming the MappingJobHistory table in a constant and holding an EvtaBex instance.
 */
namespace Ralmeno.Replicator
{
    using Ralmeno.Common;

    [AveVersion("$Revision: 103701 $")]
    public static class MappingJobCtrl
    {
        private const string mTableName = "MappingJobHistory";
        private static EvtaBex mLog = EvtaBex.GetLogger(typeof(MappingJobCtrl));
    }
}

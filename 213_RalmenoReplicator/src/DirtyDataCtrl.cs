/*
 * Declares DirtyDataCtrl with a static EvtaBex instance obtained via GetLogger for its type.
 */
namespace Ralmeno.Replicator
{
    using Ralmeno.Common;
    using System.Data.SqlClient;

    [AveVersion("$Revision: 103701 $")]
    public class DirtyDataCtrl
    {
        private static EvtaBex mLog = EvtaBex.GetLogger(typeof(DirtyDataCtrl));
    }
}

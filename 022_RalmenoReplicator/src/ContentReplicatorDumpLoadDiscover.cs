/*
 * Holds only a static logger for its class, got from EvtaBex.GetInstance with the declaring type
 * found by reflection.
 */
using Ralmeno.Common;
using System.Data.SqlClient;

using Ralmeno.DataTransfer;
using Microsoft.SharePoint.Administration;
using Microsoft.SharePoint;

using Ralmeno.AgentSP2007;
namespace Ralmeno.Replicator
{
    [AveVersion("$Revision: 123090 $")]
    public class ContentReplicatorDumpLoadDiscover
    {
        static EvtaBex mLog = EvtaBex.GetInstance(System.Reflection.MethodInfo.GetCurrentMethod().DeclaringType);
    }
}

/*
 * Holds only a private static EvtaBex log field and declares no other members.
 */
using System.Data.SqlClient;
using System.Data.SqlTypes;
using Ralmeno.Common;

namespace Ralmeno.AgentSiteLevelDeployManager
{
    [AveVersion("$Revision: 103703 $")]
    public class ContentReplicatorCommunication
    {

        private static EvtaBex mLog;
    }
}

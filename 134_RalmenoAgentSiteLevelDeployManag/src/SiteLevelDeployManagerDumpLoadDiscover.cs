/*
 * Declares a class whose only member is a private static EvtaBex log field.
 */
using System.Data.SqlClient;

using Ralmeno.Common;

namespace Ralmeno.AgentSiteLevelDeployManager
{
    [AveVersion("$Revision: 103703 $")]
    public class SiteLevelDeployManagerDumpLoadDiscover
    {
        private static EvtaBex mLog;
    }
}

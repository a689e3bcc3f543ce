/*
 * Declares a class whose only member is a static logger keyed by the class's full type name and
 * shared by all instances.
 */
using System.Reflection;
using System.Runtime.Serialization.Formatters.Binary;

using Ralmeno.Common;

using Microsoft.SharePoint;
using Microsoft.SharePoint.Administration;

namespace Ralmeno.AgentSiteLevelDeployManager
{
    [AveVersionAttribute("$Revision: 103703 $")]
    public class SyncDelete
    {
        // Log object
        private static EvtaBex mLog = EvtaBex.getLogger(System.Reflection.MethodInfo.GetCurrentMethod().ReflectedType.FullName);
    }
}

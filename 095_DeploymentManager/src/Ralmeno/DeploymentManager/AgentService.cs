/*
 * Declares the agent service over AgentServiceBase and IRequestService, with one static log shared
 * by all instances and two per-instance response messages.
 */
using Ralmeno.Service;
using Ralmeno.Common;
using System.Security.Principal;
using System.Security.Permissions;
using System.Security.AccessControl;
using Ralmeno.FEWReplicatorUtility;

namespace Ralmeno.AgentDeployManager
{
    public class AgentService : AgentServiceBase, IRequestService
    {
        //log file
        private static EvtaBex mLog;
        
        private AveMessage mBrowserResponseMessage;
        private AveMessage SolutionResponseMessage;
    }
}

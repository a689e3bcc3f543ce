/*
 * Keeps a logger, the eDiscovery config and a public AveJobResult for permission-based hold work.
 */
using Microsoft.SharePoint;
using Microsoft.SharePoint.Utilities;
using Microsoft.SharePoint.Administration;
using Microsoft.SharePoint.Workflow;
using Microsoft.SharePoint.Fields;

using Ralmeno.Module;
using Ralmeno.Group;
using Ralmeno.Common;
using Ralmeno.FileTransfer;
using Microsoft.SharePoint.Administration.Claims;
using System.Security.Principal;
using Microsoft.SharePoint.AveUtility;

namespace Ralmeno.AgentSP2010
{
    class HoldItemByPermission
    {
        private EvtaBex mLog;

        private DocAveEDiscoveryConfig mConfig;

        /// <summary>
        /// Public, so holders of this object, such as the changePerm field of
        /// HoldFileHeaderReceiver, can read or replace the result directly.
        /// </summary>
        public AveJobResult result;
    }
}

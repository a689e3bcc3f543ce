/*
 * Holds state for holding items by permission: a logger, the job config and a public AveJobResult.
 */
using Ralmeno.Common;
using Microsoft.SharePoint;
using Ralmeno.CommonWithTimeOut;
using Ralmeno.AgentSP2007;
using System.Web;
using System.Security.Principal;
using Microsoft.SharePoint.Administration;
using System.Security.Cryptography;

namespace Ralmeno.AgentSP2007
{
    class HoldItemByPermission
    {
        private EvtaBex mLog = EvtaBex.DefaultLogger;
        private DocAveEDiscoveryConfig mConfig = null;
        /// <summary>
        /// Public, so callers can read or replace the AveJobResult that keeps success and failure
        /// counts for sites, webs, lists, folders and items.
        /// </summary>
        public AveJobResult result;
    }
}

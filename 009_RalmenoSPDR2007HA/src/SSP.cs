/*
 * Holds only a static EvtaBex instance for this type and a private error string that starts empty.
 */
using System.Security.Principal;
using System.Security.Permissions;
using System.ServiceProcess;
using Ralmeno.Common;
using Ralmeno.SPDR2007HA.Message;
using Microsoft.SharePoint;
using Microsoft.SharePoint.Administration;
using System.Web;
using System.Net.Security;
using System.Xml.Serialization;
using Microsoft.SharePoint.Portal.SingleSignon;
using System.Security.AccessControl;
using Ralmeno.SPDR2007HA.Utility;

namespace Ralmeno.SPDR2007HA
{
    [AveVersion("$Revision: 119625 $")]
    internal class SSP
    {
        /// <summary>
        /// Comes from AveLog.GetService, not EvtaBex.GetLogger, yet is typed EvtaBex.
        /// </summary>
        private static EvtaBex mLog = AveLog.GetService(typeof(SSP));
        private static string merr = "";
    }
}

/*
 * Holds a static log and a public static quit flag for the listener.
 */
using Microsoft.SharePoint;
using Microsoft.SharePoint.Administration;
using Microsoft.SharePoint.Utilities;
using Microsoft.SharePoint.Security;
using System.Data.SqlClient;
using System.Web.Services;
using System.Web.Services.Protocols;
using CommonUtility;
using System.Net.NetworkInformation;
using System.Runtime.CompilerServices;
using System.Net.Mail;
using Ralmeno.Common;

namespace Ralmeno.Replicator2010
{
    [Ralmeno.Common.AveVersion("$Revision: 115851 $")]
    public class ReplicatorListenerMain
    {
        private static Ralmeno.Common.EvtaBex mLog;

        /// <summary>
        /// Public, static and writable, so any code in the process can set it; it starts false.
        /// </summary>
        public static bool CanPeacefulQuit = false;

    }
}

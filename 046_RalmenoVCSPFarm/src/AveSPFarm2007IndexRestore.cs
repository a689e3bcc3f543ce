/*
 * Declares static state shared by the whole class: an EvtaBex logger tagged "CONF", one
 * IndexRestoreConfig, and a flag that starts false.
 */
using System.Windows.Forms;
using Microsoft.Win32;
using Microsoft.SharePoint;
using Ralmeno.Vedai.Job;
using Ralmeno.Vedai.Util;
using Ralmeno.VCSPFarm.RPC.IndexRestore;
using Microsoft.Office.Server;
using Microsoft.Office.Server.Search.Administration;
using Ralmeno.Common;

namespace Ralmeno.VCSPFarm
{
    [AveVersion("$Revision: 123874 $")]
    public class AveSPFarm2007IndexRestore
    {
        private static EvtaBex mLog = new EvtaBex(Identity.ModuleName, "CONF");
        private static IndexRestoreConfig mConfig;
        /// <summary>
        /// Static, so one value is shared process-wide.
        /// </summary>
        private static bool KillKeepAliveThred = false;
    }
}

/*
 * Holds the static state for an index restore: an EvtaBex instance, the restore configuration and
 * a flag for the keep-alive thread.
 */
using Ralmeno.Common;
using ClassAssemblyInfo;
using DocAve.SP2010.Common;
using DocAve.SP2010.FileReceiver;
using DocAve.SP2010.Platform.Common;
using DocAve.SP2010.Platform.Common.RalmenoResource;
using DocAve.SP2010.Platform.MossUtility;
using DocAve.SP2010.Platform.Storage.OutMessage;
using DocAve.SP2010.Search.Common;
using Microsoft.SharePoint;
using Microsoft.SharePoint.Administration;
using Microsoft.SharePoint.Search.Administration;
using Microsoft.SharePoint.Search.Query;
namespace Ralmeno.VCSPFarm
{
    [AveVersion("$Revision: 123877 $")]
    public class AveSPFarm2007IndexRestore
    {
        /// <summary>
        /// All three fields are static, so every use of this class in the process shares one
        /// EvtaBex, one config and one flag.
        /// </summary>
        private static EvtaBex mLog = new EvtaBex();
        private static IndexRestoreConfig mConfig;

        private static bool KillKeepAliveThred = false; //杀死连接活动的进程
    }
}

/*
 * Central constants: the executable and library file names used by the HA components, the names of
 * the farm browse and bring-online XML info files, two agent type values and a request type code.
 * It also holds two static timing settings.
 */
using System;


using Microsoft.Win32;

using Ralmeno.Common;

namespace Ralmeno.SPDRHA.SPDRHAUtility
{
    [AveVersion("$Revision: 123962 $")]
    public class SPDRConstance
    {
        //程序名。
        public const string SPDRBrowserBin = "DocAve.SP2010.HA.Browser.exe";
        /// <summary>
        /// XML file name for farm browse information, kept apart from the browser executable name
        /// above.
        /// </summary>
        public const string SPDRFarmBrowseFilename = "DocAveHAFarmBrowseInfo.xml";
        public const string SPDRActionBin = "DocAve.SP2010.HA.BringOnline.exe";
        public const string SPDRSyncWorkerBin = "DocAve.SP2010.HA.SyncController.exe";
        public const string SPDRValidateBin = "DocAve.SP2010.HA.ServerInfo.exe";
        public const string SPDRSQLMirrorBin = "DocAve.SP2010.HA.SqlMirrorWorker.exe";

        //传输组件。
        public const string MemberAgent = "DocAve.SP2010.HA.Member.dll";
        public const string ControlAgent = "DocAve.SP2010.HA.Control.dll";
        //接收端接收文件。
        public const string FileReceiverBin = "DocAve.SP2010.HA.FileReceiver.exe";
        //单独SQLAgent是备份可执行文件。(增，差备份入口)
        public const string DBBackupBin = "DocAve.SP2010.HA.Database.Backup.exe";
        //单独SQLAgent用于还原数据用。
        public const string DBRestoreBin = "DocAve.SP2010.HA.Database.Restore.exe";

        //Online SPDR2007 工具入口
        public const string SPDRBringOnlineLoadBin = "DocAve.SP2010.HA.BringOnlineDiscover.exe";
        //Online SPDR2007信息文件
        public const string SPDRBringOnlineFileName = "SPDR2007OnlineInfo.xml";

        //浏览信息程序。
        public const string SPDRAgentInfoBrowserBin = "DocAveAgentInfoBrowser.exe";

        //2007->2010 
        public const string LogShippingFromPRWorkerBin = "DocAvePRDataWorker.exe";
        public const string LogShippingFromPRRestoreBin = "DocAvePRDBRestore.exe";
        public const string SPDRFailoverPlanBin = "DocAve.SP2010.HA.Failover.exe";
        public const string SPDR2010HACollectMiscInfo = "DocAve.SP2010.HA.CollectMiscInfo.exe";
        /// <summary>
        /// Joins the collect-misc-info executable name with a fixed GUID suffix, so this identifier
        /// differs from SPDR2010HACollectMiscInfo.
        /// </summary>
        public const string IDOfCollectMiscInfoProcess = "DocAve.SP2010.HA.CollectMiscInfo_A2782522-721D-4447-A21F-BC8D1C0C2A76";
        /// <summary>
        /// Unlike every other Bin constant in this class, this value has no .exe extension.
        /// </summary>
        public const string SPDRIndexBackupBin = "DocAve.SP2010.HA.Index.Backup";

        /// <summary>
        /// Equals 0x1000000, bit 24 alone; SPDRMemberAgentType is 0x2000000, bit 25 alone, so the
        /// two values never share a bit.
        /// </summary>
        public const int SPDRControlAgentType = 16777216;
        public const int SPDRMemberAgentType = 33554432;


        //request type
        public const string RequestType = "14";
        /// <summary>
        /// Unlike the const values above, this field and KeepAliveInterval are mutable statics that
        /// can be set at run time and are shared by every user of the class.
        /// </summary>
        public static int WaitingForMessageTimeout;
        public static int KeepAliveInterval;

    }
}

/*
 * Collects, as static members, the file names of worker executables and agent libraries, two agent
 * type codes and two changeable wait settings. Because most of these members are const, each
 * assembly that reads one gets its own copy of the value, so changing a value means rebuilding
 * those assemblies.
 */
using Ralmeno.Common;

namespace Ralmeno.SPDR2007HA
{
    [AveVersionAttribute("$Revision: 103700 $")]
    public class SPDRConstance
    {
        public const string SPDRBrowserBin = "DocAveSPDR2007Discover.exe";
        public const string SPDRBrowseFilename = "DocAveSPDR2007BrowseInfo.xml";
        public const string SPDRActionBin = "DocAveSPDR2007Action.exe";
        public const string SPDRSyncWorkerBin = "DocAveSPDR2007HASyncWorker.exe";
        public const string SPDRValidateBin = "DocAveGetHAServerInfo.exe";
        public const string SPDRSQLMirrorBin = "DocAveSqlMirrorWorker.exe";

        public const string MemberAgent = "AgentSPDR2007HAMember.dll";
        public const string ControlAgent = "AgentSPDR2007HAControl.dll";

        public const string FileReceiverBin = "DocAveSPDR2007HAFileReceiver.exe";

        public const string DBBackupBin = "DocAveSPDR2007HADBBackup.exe";
        public const string DBRestoreBin = "DocAveSPDR2007HADBRestore.exe";

        /// <summary>
        /// Both codes are single bits, 2^24 and 2^25, so they never overlap and can be tested with
        /// bitwise AND.
        /// </summary>
        public const int SPDRControlAgentType = 16777216;
        public const int SPDRMemberAgentType = 33554432;
        #region const - WaitMessage
        /// <summary>
        /// These are not constants: they are static fields that are 0 until assigned, and any code
        /// can change them.
        /// </summary>
        public static int WaitingForMessageTimeout;
        public static int KeepAliveInterval;
        #endregion

        #region Job moniter Configs

        public const string SPDRBringOnlineLoadBin = "DocAveSPDR2007BringOnlineDiscover.exe";
        public const string SPDRBringOnlineFileName = "SPDR2007OnlineInfo.xml";

        public const string SPDRAgentInfoBrowserBin = "DocAveAgentInfoBrowser.exe";
        #endregion

        //LogShipping form PR change.
        public const string LogShippingFromPRWorkerBin = "DocAvePRDataWorker.exe";
        public const string LogShippingFromPRRestoreBin = "DocAvePRDBRestore.exe";


        //Add for Failover
        public const string SPDRFailoverPlanBin = "DocAveSPDR2007HAFailover";

        /// <summary>
        /// Unlike SPDRFailoverPlanBin, this name keeps its .exe extension.
        /// </summary>
        public const string SPDR2007HACollectMiscInfo = "DocAveSPDR2007HACollectMiscInfo.exe";
        public const string			IDOfCollectMiscInfoProcess = "SPDR2007HACollectMiscInfo_A2782522-721D-4447-A21F-BC8D1C0C2A76";    

    }
}

/*
 * Public fields for one backup job: job id and directories, a session Guid, proxy and target
 * host-port pairs, data mode and two VSS flags.
 */
using System;
using Ralmeno.Common;

namespace Ralmeno.VCSPFarm
{
    [AveVersion("$Revision: 105207 $")]
    public class FEWBackupConfig
    {
        public string JobId;
        public string WorkingDir;
        public string JobDir;
        public Guid SessionId;
        public string ProxyHost;
        public Int32 ProxyPort;
        public string TargetHost;
        public Int32 TargetPort;
        public bool IsVssSuccess;
        public string DataMode;
        public bool UseFEWVSSBackup;
    }
}

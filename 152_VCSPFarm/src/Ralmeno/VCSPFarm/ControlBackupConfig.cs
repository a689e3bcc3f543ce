/*
 * Holds the settings for one control backup run as public fields. These cover plan and job ids,
 * working, plan and job directories, service and local message endpoints with a port pool, and
 * agent, media and plan descriptions as XML. They also carry the backup level, media connection
 * strings and SQL backup block and transfer sizes. Only TempDir has logic.
 */
using System.IO;
using System.Runtime.CompilerServices;
using Ralmeno.Common;
using Ralmeno.SP2007;
using Ralmeno.SP2007Farm;
using Microsoft.SharePoint;
using Microsoft.SharePoint.Utilities;
using Microsoft.SharePoint.WebControls;
using Ralmeno.Common.Wrapper;
using Microsoft.SharePoint.Administration;

namespace Ralmeno.VCSPFarm
{
    [AveVersion("$Revision: 106764 $")]
    public class ControlBackupConfig
    {
        public EvtaBex mLog;
        public string PlanId;
        public string JobId;
        public bool SPVersionChanged;
        public string TempDir
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                // With no log object there is no shared data path, so an empty string is returned.
                // Otherwise it is computed again on each read from the current mLog, e.g.
                // SharedDataPath "D:\Data" gives "D:\Data\Temp".
                if (mLog == null)
                    return "";
                else
                    return Path.Combine(mLog.SharedDataPath, "Temp");
            }
        }
        public string WorkingDir;
        public string PlanDir;
        public string JobDir;
        public bool lsnForceFull;
        public string ServiceHost;
        public int ServicePort;
        public string LocalMessageHost;
        public int LocalMessagePort;
        public int LocalMessagePortPoolStart;
        public int LocalMessagePortPoolSize;
        public string ControlAgentInfoXml;
        public string MediaServerInfoXml;
        public string BackupPlanInfoXml;
        public BackupLevels BackupLevel;

        public AgentInstallChecker AgentChecker;

        public string FirstMediaConnString;
        public string OtherMediaConnString;

        public int SQLBackupBlockSize;
        public int SQLBackupMaxTranferSize;
        public string DataMode;
        public string PassWord;
        public string Invoice;
    }
}

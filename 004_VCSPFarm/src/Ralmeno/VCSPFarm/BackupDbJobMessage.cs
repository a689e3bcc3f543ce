using System;

namespace Ralmeno.VCSPFarm
{
    /// <summary>
    /// The control's order to a member agent to back up its content databases (StartBackupDB).
    /// </summary>
    [Serializable]
    public class BackupDbJobMessage : RemoteMessage
    {
        public string JobId;
        public string DBAgentInfoXml;
        public string BackupNodeXml;
    }
}

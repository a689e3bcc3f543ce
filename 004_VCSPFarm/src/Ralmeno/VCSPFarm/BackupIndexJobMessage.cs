using System;

namespace Ralmeno.VCSPFarm
{
    /// <summary>
    /// The control's order to a member agent to back up its search indexes (StartBackupIndex).
    /// </summary>
    [Serializable]
    public class BackupIndexJobMessage : RemoteMessage
    {
        public string JobId;
        public string IndexAgentInfoXml;
    }
}

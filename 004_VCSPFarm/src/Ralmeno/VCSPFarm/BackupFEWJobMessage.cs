using System;

namespace Ralmeno.VCSPFarm
{
    /// <summary>
    /// The control's order to a member agent to back up its front-end web server (StartBackupFEW).
    /// </summary>
    [Serializable]
    public class BackupFEWJobMessage : RemoteMessage
    {
        public string JobId;
        public string FEWAgentInfoXml;
        public string BackupNodeXml;
    }
}

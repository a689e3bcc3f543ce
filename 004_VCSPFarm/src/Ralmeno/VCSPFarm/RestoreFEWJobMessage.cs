using System;

namespace Ralmeno.VCSPFarm
{
    /// <summary>
    /// The control's order to a member agent to restore its front-end web server (StartRestoreFEW).
    /// </summary>
    [Serializable]
    public class RestoreFEWJobMessage : RemoteMessage
    {
        public string JobId;
        public string FEWAgentInfoXml;
        public string BackupNodeXml;
    }
}

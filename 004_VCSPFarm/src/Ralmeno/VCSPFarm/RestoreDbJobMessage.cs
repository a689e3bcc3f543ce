using System;

namespace Ralmeno.VCSPFarm
{
    /// <summary>
    /// The control's order to a member agent to restore content databases (StartRestoreDB).
    /// </summary>
    [Serializable]
    public class RestoreDbJobMessage : RemoteMessage
    {
        public string JobId;
        public string DBAgentInfoXml;
        public string BackupNodeXml;
    }
}

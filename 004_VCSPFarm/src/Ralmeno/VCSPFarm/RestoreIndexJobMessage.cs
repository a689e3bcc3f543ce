using System;

namespace Ralmeno.VCSPFarm
{
    /// <summary>
    /// The control's order to a member agent to restore search indexes (StartRestoreIndex).
    /// </summary>
    [Serializable]
    public class RestoreIndexJobMessage : RemoteMessage
    {
        public string JobId;
        public string IndexAgentInfoXml;
    }
}

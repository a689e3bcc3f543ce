using System;

namespace Ralmeno.VCSPFarm
{
    /// <summary>
    /// The control's order to a member agent to restore its databases through VSS (StartVssRestore).
    /// </summary>
    [Serializable]
    public class VssRestoreJobMessage : RemoteMessage
    {
        public string JobId;
        public string DBAgentInfoXml;
    }
}

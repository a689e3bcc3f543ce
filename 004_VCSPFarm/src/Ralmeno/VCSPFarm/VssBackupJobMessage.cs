using System;

namespace Ralmeno.VCSPFarm
{
    /// <summary>
    /// The control's order to a member agent to back up its databases through VSS (StartVssBackup).
    /// </summary>
    [Serializable]
    public class VssBackupJobMessage : RemoteMessage
    {
        public string JobId;
        public string DBAgentInfoXml;
    }
}

using System;

namespace Ralmeno.VCSPFarm
{
    /// <summary>
    /// A member's report to the control job that a database backup ended (with ErrorMsg when it failed).
    /// </summary>
    [Serializable]
    public class BackupDBCompleted : RemoteMessage
    {
        public long BackupDataSize;
        public bool Skiped;
        public string BackupNodeXml;
        public string ErrorMsg;
    }
}

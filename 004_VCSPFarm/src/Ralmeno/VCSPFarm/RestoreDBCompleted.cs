using System;

namespace Ralmeno.VCSPFarm
{
    /// <summary>
    /// A member's report to the control job that a database restore ended (with ErrorMsg when it failed).
    /// </summary>
    [Serializable]
    public class RestoreDBCompleted : RemoteMessage
    {
        public string BackupNodeXml;
        public string ErrorMsg;
    }
}

using System;

namespace Ralmeno.VCSPFarm
{
    /// <summary>
    /// A member's report to the control job that a front-end web server backup ended (with ErrorMsg when it failed).
    /// </summary>
    [Serializable]
    public class BackupFEWCompleted : RemoteMessage
    {
        public string BackupNodeXml;
        public string ErrorMsg;
    }
}

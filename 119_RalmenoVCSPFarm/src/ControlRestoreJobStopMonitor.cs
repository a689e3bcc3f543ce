using Ralmeno.VCSPCommon.Data;
using Launcher;
using Ralmeno.VCSPMOSS;
using System.Management;
using Ralmeno.Common;

namespace Ralmeno.VCSPFarm
{
    /// <summary>
    /// This class is used to check if the farm job is exit.
    /// </summary>
    public class ControlRestoreJobStopMonitor
    {
        private EvtaBex mLog;
        private string m_JobFullPath;
        /// <summary>
        /// Paired with m_JobFullPath to identify the job process this monitor watches.
        /// </summary>
        private int m_Pid;
    }
}

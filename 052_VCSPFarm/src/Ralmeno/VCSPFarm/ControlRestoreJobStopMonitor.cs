/*
 * Holds three private per-instance fields: an EvtaBex, a job path string and an int.
 */
using Ralmeno.Common;
using Ralmeno.VCSPFarm.Common;

namespace Ralmeno.VCSPFarm
{
    public class ControlRestoreJobStopMonitor
    {
        private EvtaBex mLog;
        private string m_JobFullPath;
        private int m_Pid;
    }
}

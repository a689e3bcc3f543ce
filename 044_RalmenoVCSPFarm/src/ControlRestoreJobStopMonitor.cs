/*
 * Declares a class holding private state only: an EvtaBex, a job path string and an integer pid.
 */
namespace Ralmeno.VCSPFarm
{
    using Ralmeno.Common;
    using System.Data.SqlClient;
    using System.Diagnostics.CodeAnalysis;

    public class ControlRestoreJobStopMonitor
    {
        private EvtaBex mLog;
        private string m_JobFullPath;
        private int m_Pid;
    }
}

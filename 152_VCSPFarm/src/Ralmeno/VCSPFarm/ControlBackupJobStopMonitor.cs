/*
 * Job stop monitor state: a log reference, the job's full path, a process id and the run's
 * ControlBackupConfig, with the references null at creation.
 */
using System.Xml.Serialization;
using Ralmeno.VCSPFarm;
using Ralmeno.Common;

namespace Ralmeno.VCSPFarm
{
    class ControlBackupJobStopMonitor 
    {
        EvtaBex mLog = null;
        string m_JobFullPath = null;
        int m_Pid;
        ControlBackupConfig m_config = null;
    }
}

/*
 * Stores a job's full path, a process id and an EvtaBex instance.
 */
using Ralmeno.Common;
using System.Net.Sockets;

namespace Ralmeno.VCSPFarm
{
    public class VssControlRestoreJobStopMonitor
    {
        EvtaBex mLog;
        string m_JobFullPath;
        int m_Pid;
    }
}

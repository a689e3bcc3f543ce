/*
 * Declares an internal class that holds an EvtaBex field, a job's full path and a process id, none
 * of which is initialized here.
 */
#region Using directives
using System;
using Ralmeno;
using Ralmeno.Common;	
using Ralmeno.VCSPLocalProvider;
using Ralmeno.VCSPLocalProvider.Report;
using Ralmeno.VCSPFarm;
using Ralmeno.KHD.Contract;
#endregion

namespace Ralmeno.VCSPFarm
{
    #region VssControlBackupJobStopMonitor
    internal class VssControlBackupJobStopMonitor
    {
        private EvtaBex mLog ;
        private String m_JobFullPath;
        private int m_Pid;
    }
    #endregion
}

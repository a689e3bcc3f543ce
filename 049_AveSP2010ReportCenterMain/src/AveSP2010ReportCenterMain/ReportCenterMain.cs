using System;
using System.Diagnostics;
using Ralmeno.Common;

namespace AveSP2010ReportCenterMain
{
    public interface ISingleProcessInstance
    {
        void Run();
    }

    public delegate void SingleProcessHandler();

    /// <summary>
    /// Hearbeat Main. Run long task in RTSP Storage Trend Process.
    /// </summary>
    internal partial class ReportCenterMain : ISingleProcessInstance
    {
        /// <summary>
        /// These are static, so every instance in the process shares one logger and one queue
        /// client.
        /// </summary>
        private static EvtaBex mLog;
        private DateTime mDeadLine;

        private static AveMQClient mClient;

        private ReportCenterWorker mWorker;
        
    }
    
}

/*
 * Holds the worker's process, network and site-info controllers and its real-time CPU and memory
 * controllers, each built by a field initializer when a worker is constructed. Dispose releases
 * the database context from its static accessor, then writes a warning-level exit line to the
 * console log.
 */
using System;
using Ralmeno.Common;
using AveDBUtility;
using AveUtility;
using RenlaFen;
using AveReportCenterOS.AveSystemInfo;


namespace AveSP2010ReportCenterMain
{
    /// <summary>
    /// Worker Process. Used by RTSP Storage Trend.
    /// </summary>
    internal class ReportCenterWorker : IDisposable
    {
        //Instance Object of ReportCenterWorker.
        private static ReportCenterWorker mInstance;
        private static EvtaBex mLog;
        
        private RCSPStorageTrend mStorageTrend;
        /// <summary>
        /// Dispose function.
        /// </summary>
        public void Dispose()
        {
            // Dispose leaves the controller fields and mStorageTrend alone; only the database
            // context is released here.
            AveConsoleLog consoleLog = AveConsoleLog.GetInstance();            
            //Close Database connection.
            AveDBContext.GreateInstance().Dispose();
            //Log finish 
            consoleLog.print(LogLevel.WARN, "**Exit REPORT CENTER WORKER**");
        }

        private IController controllerProcess = new AveProcessController();
        private IController controllerNetwork = new AveNetworkController();
        private IController controllerIISInfo = new AveIISInfoController();

        private IRealTimeController realTimeControllerCPU = new AveRealTimeCPUController();
        private IRealTimeController realTimeControllerMem = new AveRealTimeMemController();
    }

    
}

/*
 * Holds a per-instance MQ client, job id and timeout, plus a static log, mLock and mStopQuit
 * shared by all instances.
 */
using System;
using Ralmeno.Common;
using System.Timers;


namespace Ralmeno.SPDR2007HA
{
    [AveVersionAttribute("$Revision: 106697 $")]
    class SqlMirrorWorkerMain
    {
        private static EvtaBex mLog;
        private DateTime mTimeOut; 
        /// <summary>
        /// MQ 工作通道
        /// </summary>
        private AveMQClient mClient;
        private string mJobId;
        private static object mLock;
        /// <summary>
        /// As a static bool it is false until code sets it.
        /// </summary>
        private static bool mStopQuit;
    }
}

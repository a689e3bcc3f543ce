/*
 * Holds process-wide settings for the archive service as static fields: the local address,
 * listening port and socket queue size, the address family, a thread list with its counter, a
 * running flag and several timeouts. AveThreadInfo ties a worker thread to its deadline, a
 * description and the archive agent it serves.
 */
using System;
using Ralmeno.Common;
using Ralmeno.FileTransfer;
using System.Threading;
using System.Net.Sockets;
using System.Collections;

using Microsoft.SharePoint.Administration;
using Microsoft.SharePoint.Administration.Backup;
using Ralmeno.Common.ADO;
namespace Ralmeno.AgentSP2007
{
    [AveVersion("$Revision: 111765 $")]
    class AveSP2007ArchServMain
    {
        public static bool mIsIPv6 = false;
        /// <summary>
        /// Defaults to IPv4; it needs to be changed together with mIsIPv6 so that the two stay
        /// consistent.
        /// </summary>
        public static AddressFamily mAddressFamily = AddressFamily.InterNetwork;


        #region Log
        public static EvtaBex mLog;
        #endregion

        private static SortedList aThreadList;
        private static int aThreadCounter;        

        public static bool mRunning;

        #region Socket association
        private static string zLocalIP;
        private static int zListeningPort;
        private static int zSocketQueueSize;
        private static Socket zServerSocket;
        #endregion

        //############ Thread Life Monitor ############

        public static readonly int zMonitorThreadCycle;

        ///
        ///The time of query value of timeout,transform 
        /// minutes into milliseconds.
        /// 
        public static int zJobQueryTimeOut;       

        ///
        /// The Max number of threads
        /// 
        private static int mMaxThreadNum;

        ///
        /// 接收Extender Stub的超时时间
        /// 
        public static int mExtenderStubReceiveTimeOut;


    }
    //This type is for containing thread information
    class AveThreadInfo
    {
        public Thread mThread;
        /// <summary>
        /// Stored as an absolute point in time rather than a duration, so a thread is judged by
        /// comparing against the current time.
        /// </summary>
        public DateTime mTimeout;
        public string mDescription;
        public AveSP2007ArchAgent mAgent;
    }
    
}

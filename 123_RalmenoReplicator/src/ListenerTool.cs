/*
 * Static holder of listener settings: port, cache time, concurrent job count, and physical and
 * virtual memory limits. Only port, cache time and physical memory have public getters.
 */
using Ralmeno.Common;


using Microsoft.SharePoint;

namespace Ralmeno.Replicator
{
    [AveVersionAttribute("$Revision: 103701 $")]
    public static class ListenerTool
    {
        public static int ListenerPort
        {
            get;
        }

        public static int MaxCacheTime
        {
            get;
        }

        /// <summary>
        /// A long lets the memory limit exceed the int range of about 2.1 billion.
        /// </summary>
        public static long MaxPhysicalMemory
        {
            get;
        }

        private static EvtaBex mLog;

        private static int mListenerPort;

        private static int mMaxCacheTime;

        private static int mMaxConcurrentJob;

        private static long mMaxPhysicalMemory;

        private static long mMaxVirtualMemory;
    }
}

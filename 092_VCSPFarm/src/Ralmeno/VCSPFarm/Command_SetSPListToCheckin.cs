/*
 * Holds the state of a native browse run: a logger, an MQ client, a deadline and the
 * IBrowseProcess that does the work. It also defines the browse type codes and the IBrowseProcess
 * contract that the browser classes implement.
 */
using Ralmeno.Common;
using System;
using System.Diagnostics;
using System.Security.AccessControl;
using System.Management;

namespace Ralmeno.VCSPFarm
{
    public class AveNativeBrowserMain
    {
        private static EvtaBex mLog;
        private string msg;
        private DateTime deadLine;
        private AveMQClient client;
        private IBrowseProcess process;
        /// <summary>
        /// The codes are not contiguous: 3 to 9 are unused, TDP starts at 10, and unKnown is -1.
        /// </summary>
        private enum BrowseType
        {
            unKnown = -1,
            FileSystem = 0,
            Databases = 1,
            SPItems = 2,
            TDP = 10,
            Stsadm = 11,
            DPM = 12,
            HPDP = 13

        }

    }

    /// <summary>
    /// Process class .
    /// </summary>
    public interface IBrowseProcess : IDisposable
    {
        /// <summary>
        /// Each browser implements Run; disposal comes from IDisposable.
        /// </summary>
        void Run();
    }

}

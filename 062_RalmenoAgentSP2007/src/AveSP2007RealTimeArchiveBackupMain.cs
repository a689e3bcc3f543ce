using Ralmeno.Common;
using Microsoft.SharePoint;
using Microsoft.SharePoint.Administration;
using System.Timers;
using Ralmeno.Common.Crypto;

namespace Ralmeno.AgentSP2007
{
    /// <summary>
    /// This class is the main liner method of this agent.
    /// </summary>
    internal class AveSP2007RealTimeArchiveBackupMain
    {
        #region Fields
        readonly static EvtaBex mLog = new EvtaBex();

        /// <summary>
        /// Static, so there is one configuration, report and builder per process.
        /// </summary>
        static BackupConfig mConfig;
        static BackupReport mReport;
        static BackupItemBuilder mBuilder;

        static bool mIsTestRun;
        #endregion
    }
}

/*
 * Declares the state of an item backup: the restore config, a file sender, a SharePoint viewer, a
 * sync event, a report and a stream writer, along with a buffer limit and a running buffer size
 * that starts at zero.
 */
using System.IO;
using System.Diagnostics;

using Microsoft.SharePoint;
using Microsoft.SharePoint.WebPartPages;

using Ralmeno.FileTransfer;
using Ralmeno.Common;
using Ralmeno.AgentSP2007;
using Ralmeno.NA2007.Transfer;
using Ralmeno.AgentSP2007.Event;
using Ralmeno.NA2007.Backup;


namespace Ralmeno.NA2007.Backup
{
    [AveVersion("$Revision: 103708 $")]
    internal class AveItemBackup
    {	
        #region field define
        private static readonly EvtaBex mLog = new EvtaBex(System.Diagnostics.EventLog.GetEventLogs()[0].Log);
        private AveRestoreConfig mConfig;

        private IFileSender mFileSender;
        private AveSPViewer mSPViewer;
        private AveSyncEvent mSyncEvent;
        private AveRestoreReport mReport;

        private StreamWriter sw;
        /// <summary>
        /// 20 * 1024 * 1024 is 20,971,520 bytes. The limit is an int, while the running total below
        /// is a long.
        /// </summary>
        private int MAX_BUFFER_SIZE = 20 * 1024 * 1024;
        private long CURRENT_BUFFER_SIZE = 0;

        #endregion field define
    } 
}

/*
 * Holds the state of one worker instance: its own EvtaBex, a config reference that stays null
 * until it is assigned, and a running size total.
 */
using Ralmeno.Common;
using DocAve.SP2010.Platform.Common;
using DocAve.SP2010.Platform.Common.RalmenoResource;
using DocAve.SP2010.Platform.MossUtility;
using DocAve.SP2010.Platform.Storage.OutMessage;
using DocAve.SP2010.Platform.StorageMessage;
using Microsoft.SharePoint.Utilities;

namespace Ralmeno.VCSPFarm
{
    class IndexRestoreWorker
    {
        EvtaBex mLog = new EvtaBex();
        IndexRestoreConfig mConfig;
        /// <summary>
        /// The total is a long so that combined sizes can go past the int range.
        /// </summary>
        long mTotalIndexSize = 0;
    }
}

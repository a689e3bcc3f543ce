/*
 * Worker state for an index backup: a shared static logger, its own configuration, and a total
 * index size starting at zero.
 */
using System.Security.Cryptography;
using Ralmeno.DocAve.Platform.Common;
using Ralmeno.CommonUtility;
using Ralmeno.Common;

namespace Ralmeno.VCSPFarm
{
    public class IndexBackupWorker
    {
        private static EvtaBex mLog = EvtaBex.getInstance();
        private IndexBackupConfig mConfig = null;
        private long mTotalIndexSize = 0;
    }
}

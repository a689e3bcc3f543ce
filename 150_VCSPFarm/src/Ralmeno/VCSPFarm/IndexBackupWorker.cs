/*
 * Worker state: a static log shared by all workers, a per-instance config, and an index size total
 * starting at zero.
 */
using System.Data.SqlClient;
using Microsoft.SharePoint;
using Microsoft.SharePoint.Administration;
using Microsoft.SharePoint.Search.Administration;
using Ralmeno.Common;
using Ralmeno.AveSPCommon;
namespace Ralmeno.VCSPFarm
{
    class IndexBackupWorker
    {
        static EvtaBex mLog;
        IndexBackupConfig mConfig;
        long mTotalIndexSize = 0;
    }
}

/*
 * Groups the DumpData list for one job with the SyncMethod it uses and a staging folder path.
 */
using System.Collections.Generic;
using Ralmeno.Common;

namespace Ralmeno.SPDR2007HA
{
    [AveVersionAttribute("$Revision: 103700 $")]
    public class DumpLoadInfo
    {
        public SyncMethod mSyncJobType;
        public List<DumpData> mDumpDatas;
        public string mStagingFolder;
    }
}

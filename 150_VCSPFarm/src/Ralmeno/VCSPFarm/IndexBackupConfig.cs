/*
 * Mutable settings for one index backup job: directories, session id, proxy and target endpoints,
 * data mode, and switches for pausing search services during backup.
 */
using System;
using Ralmeno.Common;
namespace Ralmeno.VCSPFarm
{
    [AveVersion("$Revision: 103708 $")]
    class IndexBackupConfig
    {
        public string JobId = null;
        public string WorkingDir = null;
        public string JobDir = null;
        public string TempDir = null;
        public Guid SessionId;
        public string ProxyHost = null;
        /// <summary>
        /// Both ports default to 45986 unless set, while the hosts start null.
        /// </summary>
        public int ProxyPort = 45986;
        public string TargetHost = null;
        public int TargetPort = 45986;
        public string DataMode = Constants.MODE_NORMAL;
        public Boolean mSkipPauseResumeSPSearchWhenBackup = false;
        public Boolean mSkipPauseResumeOSearchWhenBackup = false;
        public Boolean pauseCrawlerCatalog = false;
    }
}

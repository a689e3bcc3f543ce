/*
 * Plain data holder for one index backup job: identifiers and directories, a session Guid, proxy
 * and target endpoints, a data mode, and switches for pausing search services.
 */
using Ralmeno.CommonUtility;
using System;

namespace Ralmeno.VCSPFarm
{
    public class IndexBackupConfig
    {
        public string JobId;
        public string WorkingDir;
        public string JobDir;
        public string TempDir;
        public Guid SessionId;
        public string ProxyHost;
        public int ProxyPort;
        public string TargetHost;
        public int TargetPort;
        public string DataMode;

        public bool mSkipPauseResumeSPSearchWhenBackup;
        public bool mSkipPauseResumeOSearchWhenBackup;
        public bool pauseCrawlerCatalog;
    }
}

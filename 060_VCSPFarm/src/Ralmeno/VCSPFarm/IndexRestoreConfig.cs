/*
 * Holds the settings for one restore job: its IDs, three directory paths, a session Guid, and
 * proxy and target endpoints.
 */
using System;

namespace Ralmeno.VCSPFarm
{
    class IndexRestoreConfig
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
    }
}

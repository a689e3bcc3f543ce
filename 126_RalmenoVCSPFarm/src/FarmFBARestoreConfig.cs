/*
 * Groups settings as public fields: job ID, working, job and temp directories, a session Guid, and
 * proxy and target host and port pairs.
 */
using System;

namespace Ralmeno.VCSPFarm
{
    public class FarmFBARestoreConfig
    {
        private Ralmeno.Common.EvtaBex mLog;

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

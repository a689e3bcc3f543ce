/*
 * Carries one restore job's settings as public fields: job id, session Guid, working, job, temp
 * and DB directories, proxy and target host and port, and a remote message port pool.
 */
using System;
using Ralmeno.Common;
using Ralmeno.VCSPSoft.VSS;

namespace Ralmeno.VCSPFarm
{
    [AveVersion("$Revision: 103708 $")]
    class VssRestoreConfig
    {
        private EvtaBex mLog;
        public string JobId;
        public string WorkingDir;
        public string JobDir;
        public string TempDir;
        public string DBDir;
        public Guid SessionId;
        public string ProxyHost;
        public int ProxyPort;
        public string TargetHost;
        public int TargetPort;
        public int RemoteMessagePortPoolStart;
        public int RemoteMessagePortPoolSize;
    }
}

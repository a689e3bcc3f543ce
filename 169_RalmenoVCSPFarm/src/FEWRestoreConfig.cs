/*
 * Holds job settings as public mutable fields with no validation: job identity and directories, a
 * session Guid, and proxy and target host/port pairs.
 */
using System;
using Ralmeno.Common;

namespace Ralmeno.VCSPFarm
{
    [AveVersion("$Revision: 103708 $")]
    class FEWRestoreConfig
    {
        public string JobId;
        public string WorkingDir;
        public string JobDir;
        public Guid SessionId;

        public string ProxyHost;
        public int ProxyPort;

        public string TargetHost;
        public int TargetPort;
    }
}

/*
 * Plain mutable settings for an index restore job: job identifiers, working, job and temporary
 * directories, a session Guid, and proxy and target host-port pairs.
 */
using System;
using System.Windows.Forms;
using Ralmeno.Vedai.Job;
using Ralmeno.Vedai.Util;
using Ralmeno.Common;

namespace Ralmeno.VCSPFarm
{
    [AveVersion("$Revision: 103708 $")]
    internal class IndexRestoreConfig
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

/*
 * Holds only static state shared across the process: a log, a VssRestoreConfig, a
 * VssRestoreWorker, an AveMQClient and the KillKeepAliveThred flag, which starts false.
 */
using Ralmeno.Common;
using Ralmeno.VCSPFarm;
using Ralmeno.VCSPSoft.VSS;
using System.Security.Principal;
using Ralmeno.VCSPSoft.Message;
using System.Security.Cryptography.X509Certificates;
using System.Net.Security;
using System.Security.Cryptography;

namespace Ralmeno.VCSPFarm
{
    [AveVersion("$Revision: 123874 $")]
    class AveVssRestoreMember
    {
        private static EvtaBex mLog;
        private static VssRestoreConfig mConfig;
        private static bool KillKeepAliveThred = false;
        private static VssRestoreWorker mVssRestoreWorker;
        private static AveMQClient mClient;
    }
}

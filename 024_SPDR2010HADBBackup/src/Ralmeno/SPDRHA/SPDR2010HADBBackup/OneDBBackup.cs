/*
 * Holds per-instance job state: message, MQ client, job id, a stored request text and a keep-alive
 * flag that starts false.
 */
using System.Xml.Serialization;
using System.Security;
using System.Security.Cryptography;
using Ralmeno.Common;

namespace Ralmeno.SPDRHA.SPDR2010HADBBackup
{
    class OneDBBackup
    {
        private static EvtaBex mLog = null;
        private AveMessage mMessage;
        private AveMQClient mClient;
        private string mJobId;
        private string mRequestBackupMessage;
        private bool mKeepAlive = false;
    }
}

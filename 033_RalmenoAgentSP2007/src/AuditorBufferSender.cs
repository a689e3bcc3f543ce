/*
 * Declares AuditorBufferNode, a pair of audit data text and site URL, and the state of
 * AuditorBufferSender: a buffered-item count, a file sender, the config, and static exit and error
 * flags.
 */
using System.Reflection;
using Ralmeno.Common;
using Ralmeno.FileTransfer;

namespace Ralmeno.AgentSP2007
{
    public struct AuditorBufferNode
    {
        public string auditorData;
        public string siteURL;
    }

    public class AuditorBufferSender
    {
        public static EvtaBex mLog = EvtaBex.GetInstance(MethodInfo.GetCurrentMethod().DeclaringType);
        public int TotalCountFromBuffer;
        private IFileSender mFileSender;
        private ComArchBackupConfig mConfig;
        /// <summary>
        /// Static, so one exit flag and one error flag are shared by every instance in the process.
        /// </summary>
        public static bool exit;
        public static bool error;
    }
}

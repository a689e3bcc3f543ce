/*
 * Keeps per-instance request XML, job id, file, work path, MQ client and message.
 */
using Ralmeno.Common;
using Microsoft.Win32;

namespace Ralmeno.SPDR2007HA
{
    public class MirrorOutbound
    {
        private static EvtaBex mLog;
        /// <summary>
        /// Static, so all instances share this one object, as they do mLog.
        /// </summary>
        private static object mLockCfg;
        private string mRequestXml;
        private string mJobId;
        private string mFile;
        private string mWorkPath;
        private AveMQClient mClient;
        private AveMessage mMessage;

    }
}

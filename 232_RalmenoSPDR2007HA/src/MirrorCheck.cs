/*
 * Keeps per-instance request strings, an int mRole, an MQ client and message; mLog is static, so
 * all instances share one.
 */
using Ralmeno.Common;

namespace Ralmeno.SPDR2007HA
{
    public class MirrorCheck
    {
        private string mRequestXml;   
        private string mJobId;
        private string mFile;
        private int mRole;
        private static EvtaBex mLog;
        // MQ消息通道
        private AveMQClient mClient;
        // MQ消息返回对象
        private AveMessage mMessage;
    }
}

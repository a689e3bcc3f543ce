/*
 * Keeps per-instance request XML, job id, file and work path, plus an MQ client and the returned
 * message.
 */
using System.IO.Compression;
using Ralmeno.Common;
using System.Security.Cryptography;

namespace Ralmeno.SPDR2007HA
{
    public class MirrorRole
    {
        private string mRequestXml;   //请求的XML内容
        private string mJobId;
        private string mFile;
        private string mWorkPath;  
        /// <summary>
        /// Static: one log is shared by every instance.
        /// </summary>
        private static EvtaBex mLog;
        // MQ消息通道
        private AveMQClient mClient;
        // MQ消息返回对象
        private AveMessage mMessage;
    }
}

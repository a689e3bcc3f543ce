using System.Net.Sockets;
using Ralmeno.Common;

namespace Ralmeno.SPDRHA.SPDRHAUtility
{
    /// <summary>
    /// 转发单个信息
    /// </summary>
    [AveVersion("$Revision: 107184 $")]
    public class MessageProcessor
    {
        /// <summary>
        /// This logger belongs to each instance, unlike the static loggers used in most classes
        /// here.
        /// </summary>
        private EvtaBex mLog;

        /// <summary>
        /// 发送出去的值
        /// </summary>
        public string mMessageToSend;

        /// <summary>
        /// 接收到的值
        /// </summary>
        public string mReceivedMessage;
        /// <summary>
        /// 发送目的主机
        /// </summary>
        public string mTargetHost;
        /// <summary>
        /// 发送目的端口
        /// </summary>
        public int mTargetPort;
        /// <summary>
        /// 信息发送者
        /// </summary>
        public RemoteMessageReceiver mRemoteMessageReceiver;
        /// <summary>
        /// All fields are public and are set by callers; nothing here checks them or keeps them
        /// consistent.
        /// </summary>
        public string mErrorInfo;

        /// <summary>
        /// Identifier, session and message name are plain strings with no default; they stay null
        /// until set.
        /// </summary>
        public string mIdentifer;
        public string mSessionId;
        public string mMessageName;
    }
}

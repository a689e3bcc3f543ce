using System.Net.Sockets;
using System.Collections;


using Ralmeno.Common;


namespace Ralmeno.SPDRHA.SPDRHAUtility
{
    /// <summary>
    /// Items in these ArrayList and Queue fields come out as object and must be cast by the reader.
    /// </summary>
    [AveVersion("$Revision: 116071 $")]
    public class RemoteMessageReceiver
    {
        private EvtaBex mLog;

        /// <summary>
        /// A bool field starts false, so the receiver counts as not stopped until this is set.
        /// </summary>
        private bool m_Stoped;

        /// <summary>
        /// 本地接收消息的端口。
        /// </summary>
        private int m_LocalPort;
        /// <summary>
        /// 任务IJOBID。
        /// </summary>
        private string m_JobId;

        /// <summary>
        /// 进行MQ通讯的句柄。
        /// </summary>
        private AveMQClient mClient;

        /// <summary>
        /// 用于存储转发器。
        /// </summary>
        private ArrayList m_MessageProcessors;

        /// <summary>
        /// 接收队列
        /// </summary>
        private Queue m_ReceiveQueue;
        /// <summary>
        /// A second queue kept separate from the receive queue; it starts null until created.
        /// </summary>
        private Queue m_WaitQueue;

        /// <summary>
        /// 处理等待前的类型列表。
        /// </summary>
        private ArrayList m_WaitTypeQueue;
        /// <summary>
        /// 标识号
        /// </summary>
        private string mIdentifer;
    }
}

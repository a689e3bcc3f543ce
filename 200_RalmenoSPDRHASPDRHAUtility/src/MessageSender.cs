/*
 * Shares one static EvtaBex logger across all instances of the sender.
 */
using System.Net.Sockets;


using Ralmeno.Common;

namespace Ralmeno.SPDRHA.SPDRHAUtility
{
    /// <summary>
    /// 请求socket方式发送数据
    /// </summary>
    [AveVersion("$Revision: 103700 $")]
    public class MessageSender
    {
        private static EvtaBex mLog;
    }
}

using System.Collections.Generic;

namespace Ralmeno.WebService
{
    /// <summary>
    /// 通过Web Service发送MQ（Message Queue）消息到指定的Agent接口
    /// </summary>
    public interface IMQService
    {
        /// <summary>
        /// 阻塞式通过Web Service把MQ消息传输到Agent
        /// </summary>
        /// <param name="agentHost">目的Agent的IP地址</param>
        /// <param name="agentPort">目的Agent的进程端口</param>
        /// <param name="aveMsg">MQ消息结构对象</param>
        bool SendMqMessage(string agentHost, int agentPort, Ralmeno.Common.AveMessage aveMsg);

        /// <summary>
        /// 设置超时，单位是秒
        /// </summary>
        /// <param name="seconds">超时的时间，单位是秒，如果为0则表示永不超时</param>
        void SetTimeout(long seconds);
    }
}

namespace Ralmeno.WebService
{
    /// <summary>
    /// 通过Web Service发送消息到指定的Agent接口（DocAveAgent.dll中的AgentMessage）
    /// </summary>
    public interface IMessageService
    {
        /// <summary>
        /// 阻塞式通过Web Service把消息传输到Agent
        /// </summary>
        /// <param name="agentHost">目的Agent的IP地址</param>
        /// <param name="agentPort">目的Agent的进程端口</param>
        /// <param name="xmlMsg">DocAveMessage(XML格式)对象</param>
        bool SendMessageToAgentWithoutConfirm(string agentHost, int agentPort, string xmlMsg);

        /// <summary>
        /// 阻塞式通过Web Service把消息传输到Agent，该方法将返回
        /// </summary>
        /// <param name="agentHost">目的Agent的IP地址</param>
        /// <param name="agentPort">目的Agent的进程端口</param>
        /// <param name="xmlMsg">DocAveMessage(XML格式)对象</param>
        /// <param name="confirmMsg">目的Agent返回的确认DocAveMessage(XML格式)对象</param>
        bool SendMessageToAgentWithConfirm(string agentHost, int agentPort, string xmlMsg, out string confirmMsg);

        /// <summary>
        /// 设置超时，单位是秒
        /// </summary>
        /// <param name="seconds">超时的时间，单位是秒，如果为0则表示永不超时</param>
        void SetTimeout(long seconds);
    }
}

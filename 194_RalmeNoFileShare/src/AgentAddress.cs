namespace RalmeNo.FileShare
{
    /// <summary>
    /// The host and port pair of an agent. GlobalConfig.LocalAgentAddress creates a new one on each
    /// read.
    /// </summary>
    public class AgentAddress
    {
        /// <summary>
        /// 主机
        /// </summary>
        public string Host;
        /// <summary>
        /// 端口
        /// </summary>
        public int Port;
    }
}

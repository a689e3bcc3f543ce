namespace RalmeNo.Migrator
{
    /// <summary>
    /// Agent连接信息
    /// </summary>
    public struct AgentInfo
    {
        /// <summary>
        /// 域
        /// </summary>
        public string Domain;

        /// <summary>
        /// 用户名
        /// </summary>
        public string UserName;

        /// <summary>
        /// 密码
        /// </summary>
        public string PWD;

        /// <summary>
        /// 主机全名
        /// </summary>
        public string HostFullName;

        /// <summary>
        /// Agent端口
        /// </summary>
        public int AgentPort;
    }
}

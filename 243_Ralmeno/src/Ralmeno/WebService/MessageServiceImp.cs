namespace Ralmeno.WebService
{
    /// <summary>
    /// 通过Web Service发送消息到指定Agent接口（DocAveAgent.dll中的AgentMessage）
    /// </summary>
    internal class MessageServiceImp : IMessageService
    {
        #region 实例变量

        /// <summary>
        /// Timeout in seconds; 0 means never time out, per SetTimeout.
        /// </summary>
        private long mTimeout = 0;
        private string mProxyServiceUrl = null;
        private string mDomain = null;
        private string mUserName = null;
        private string mPassword = null;

        #endregion
    }
}

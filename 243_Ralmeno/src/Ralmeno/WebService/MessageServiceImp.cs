/*
 * Sends XML messages to an agent through the DocAve SOAP proxy. Each send builds a fresh proxy in
 * `CreateService` from the current URL, credential and timeout fields, then makes a blocking call.
 * `SetTimeout` therefore affects only sends made after it.
 */
namespace Ralmeno.WebService
{
    /// <summary>
    /// 通过Web Service发送消息到指定Agent接口（DocAveAgent.dll中的AgentMessage）
    /// </summary>
    internal class MessageServiceImp : IMessageService
    {
        #region 实例变量

        /// <summary>
        /// Seconds; 0 means wait forever.
        /// </summary>
        private long mTimeout = 0;
        private string mProxyServiceUrl = null;
        private string mDomain = null;
        private string mUserName = null;
        private string mPassword = null;

        #endregion

        public bool SendMessageToAgentWithoutConfirm(string agentHost, int agentPort, string xmlMsg)
        {
            return CreateService().SendMessageWithoutConfirm(agentHost, agentPort, xmlMsg);
        }

        public bool SendMessageToAgentWithConfirm(string agentHost, int agentPort, string xmlMsg, out string confirmMsg)
        {
            return CreateService().SendMessageWithConfirm(agentHost, agentPort, xmlMsg, out confirmMsg);
        }

        public void SetTimeout(long seconds)
        {
            mTimeout = seconds;
        }

        /// <summary>
        /// The proxy at mProxyServiceUrl (the configured address when none is set), as the given user
        /// or else the current one.
        /// </summary>
        private DocAveWebServiceWrapper.DocAveWebService CreateService()
        {
            DocAveWebServiceWrapper.DocAveWebService service = new DocAveWebServiceWrapper.DocAveWebService();
            // A null URL keeps the address the proxy's constructor read from `Settings`.
            if (mProxyServiceUrl != null)
                service.Url = mProxyServiceUrl;
            // With no user name the process identity is used, and `mPassword` and `mDomain` are
            // ignored.
            if (string.IsNullOrEmpty(mUserName))
                service.UseDefaultCredentials = true;
            else
                service.Credentials = new System.Net.NetworkCredential(mUserName, mPassword, mDomain);
            // Converts seconds to the proxy's milliseconds: 30 gives 30000, and 0 gives
            // `Timeout.Infinite`.
            service.Timeout = mTimeout == 0 ? System.Threading.Timeout.Infinite : (int)(mTimeout * 1000);
            return service;
        }
    }
}

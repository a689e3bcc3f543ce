/*
 * Keeps the state for sending a data stream through the web service: timeout, proxy URL,
 * credentials, a session id and a proxy, all starting zero or null.
 */
using Ralmeno.WebService.DocAveWebServiceWrapper;

namespace Ralmeno.WebService
{
    /// <summary>
    /// 通过Web Service传输数据流
    /// </summary>
    public class SenderStreamImp : ISenderStream
    {
        #region 实例变量

        private long mTimeout = 0;
        private string mProxyServiceUrl = null;
        private string mDomain = null;
        private string mUserName = null;
        private string mPassword = null;

        private string mSessionId = null;
        private DocAveWebService mDocAveService = null;

        #endregion
    }
}

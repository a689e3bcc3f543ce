/*
 * Keeps the state for receiving a data stream through the web service: timeout and connection
 * fields, a session id, a proxy and a memory stream, all zero or null at creation.
 */
using Ralmeno.WebService.DocAveWebServiceWrapper;
using System.IO;
using Ralmeno.Common;
using Ralmeno.Message.Utility;

namespace Ralmeno.WebService
{
    /// <summary>
    /// 通过Web Service接收数据流
    /// </summary>
    public class ReceiverStreamImp : IReceiverStream
    {
        #region 实例变量

        private long mTimeout = 0;
        private string mProxyServiceUrl = null;
        private string mDomain = null;
        private string mUserName = null;
        private string mPassword = null;

        private string mSessionId = null;
        private DocAveWebService mDocAveService = null;
        private MemoryStream mCacheStream = null;

        #endregion
    }
}

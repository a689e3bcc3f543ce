/*
 * Holds the timeout, proxy URL and credential fields for sending queue messages, all starting at
 * zero or null.
 */
using System.Collections.Generic;

namespace Ralmeno.WebService
{
    /// <summary>
    /// 通过Web Service发送MQ（Message Queue）消息到指定Agent接口
    /// </summary>
    internal class MQServiceImp : IMQService
    {
        #region 实例变量

        private long mTimeout = 0;
        private string mProxyServiceUrl = null;
        private string mDomain = null;
        private string mUserName = null;
        private string mPassword = null;

        #endregion
    }
}

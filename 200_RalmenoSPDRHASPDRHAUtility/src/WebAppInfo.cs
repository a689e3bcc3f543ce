/*
 * A web application entry: URL, display name and id, plus its content databases, a numeric status,
 * a version string and an object type id. AdminWebappInfo derives from it.
 */
using System;
using System.Collections.Generic;

namespace Ralmeno.SPDRHA.SPDRHAUtility
{
    using Ralmeno.Sms;
    using Ralmeno.Common;

    /// <summary>
    /// 容器类。储存webapp-url。name。id。
    /// </summary>
    public class WebAppInfo
    {
        /// <summary>
        /// 用于WebApp的URL
        /// </summary>
        public string Url;
        /// <summary>
        /// 用于数据展现的WebAppName
        /// </summary>
        public string Name;
        /// <summary>
        /// 用于数据展现的WebAppId,转向XMLNode中的内容。
        /// </summary>
        public Guid Id;
        /// <summary>
        /// Content databases that belong to this web application.
        /// </summary>
        public List<ContentDBInfo> childDB;
        public int Status;
        public string WebVersion;
        public TypeIds TypeId;

        private static EvtaBex mLog;

    }
}

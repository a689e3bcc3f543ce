/*
 * Holds connection state for WebDAV calls: credentials, retry settings, cookies for forms-based
 * authentication, a root directory, Exchange version flags and proxy bypass flags. nsStruct is a
 * serializable pair of a namespace and a name.
 */
using System;

using Ralmeno.Common;

using System.Net;
using System.Xml.Schema;
using System.Security.Cryptography.X509Certificates;
using Microsoft.Win32;
using System.Web.Security;
using System.Collections.Generic;
using System.Xml.Serialization;
namespace RalmeNo.Migrator
{
    [Serializable]
    public struct nsStruct
    {
        public string sNameSpace;
        public string sName;
    }
    
    /// <summary>
    /// Summary description for WebDAVCall
    /// </summary>
    public class WebDAVCall
    {
        protected string strUserName = null;
        protected string strPassword = null;
        protected string strDomain = null;
        /// <summary>
        /// used for exempt enableEvents error
        /// </summary>
        private List<string> nameList = null;
        private List<string> typeList = null;
        /// <summary>
        /// Both are public, with defaults of 3 and 100, so callers can change them on each
        /// instance.
        /// </summary>
        public int timedOut = 3;
        public int reconnectTimes = 100;
        /// <summary>
        /// For handling exchange FBA using form auth
        /// </summary>
        private CookieCollection mCookies;
        private bool mIsFBA = false;
        /// <summary>
        /// Root directory.
        /// </summary>
        public string mRootDir;
        /// <summary>
        /// mIsExchange2003 starts true and mIsExchange2007 starts false.
        /// </summary>
        private bool mIsExchange2007 = false;
        private bool mIsExchange2003 = true;
        private bool mByPassProxy;
        private bool mByPassProxyForCookies;
        private static EvtaBex mLog;
        private bool mFoundWay = false;

    }
}

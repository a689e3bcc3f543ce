using System.Collections.Generic;
using System.Xml.Serialization;
using System.Net;
using System.Security.Principal;
using Ralmeno.Common;
using System.Security.Authentication;

namespace RalmeNo.Migrator
{
/// <summary>
/// WebDAV for Exchange
/// </summary>
public class WebDAVCall
{
    /// <summary>
    /// reconnect times
    /// </summary>
    public int reconnectTimes;

    /// <summary>
    /// connect timed out times
    /// </summary>
    public int timedOut;

    /// <summary>
    /// Logger
    /// </summary>
    private static EvtaBex mLog;

    /// <summary>
    /// User Name
    /// </summary>
    protected string strUserName;

    /// <summary>
    /// Password
    /// </summary>
    protected string strPassword;

    /// <summary>
    /// Domain of user
    /// </summary>
    protected string strDomain;

    /// <summary>
    /// list of items' name
    /// </summary>
    private List<string> nameList;
        
    /// <summary>
    /// list of items' type
    /// </summary>
    private List<string> typeList;

    /// <summary>
    /// cookie collection
    /// </summary>
    private CookieCollection mCookies;

    /// <summary>
    /// flag use fba
    /// </summary>
    private bool mIsFBA;

    /// <summary>
    /// flag exchange 2007
    /// </summary>
    private bool mIsExchange2007;

    /// <summary>
    /// flag exchange 2003
    /// </summary>
    private bool mIsExchange2003;

    /// <summary>
    /// tell if web request to exchange to bypass proxy. it's proxy server configured in ie.
    /// </summary>
    private bool mByPassProxy;

    /// <summary>
    /// tell if web request for cookie to bypass proxy. it's proxy server configured in ie.
    /// </summary>
    private bool mByPassProxyForCookies;

    /// <summary>
    /// tell if already found one of three authentication: negotiate, ntlm, fba
    /// </summary>
    private bool mFoundWay;
    
    /// <summary>
    /// Root directory for exchange server
    /// </summary>
    public string mRootDir;
}

/// <summary>
/// Namespace struct
/// </summary>
public struct nsStruct
{
    /// <summary>
    /// namespace
    /// </summary>
    public string sNameSpace;

    /// <summary>
    /// name of namespace
    /// </summary>
    public string sName;
}
}

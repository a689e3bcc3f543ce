/*
 * Wraps SharePoint and a line-based request/response connection so web parts can page through
 * sites and lists, identify the farm and installed SharePoint edition, and exchange XML messages
 * with a remote service. Requests go through GetResponseMessage. On first use, or while no host is
 * cached, it asks the control service (GetServerPortAndName) for a host and data port and keeps
 * them in the static mServerInfo. It then opens a new data connection for each message. The
 * connection, the XML document and the cached server details are static, so every caller in the
 * process shares them. The three classes after ReportCenterMessage are plain property bags that
 * carry results back to callers.
 */
using System;
using System.Collections.Generic;
using System.Xml;
using System.Resources;
using System.Web;
using System.Data;
using System.Security.Principal;
using System.Security.AccessControl;


using Microsoft.SharePoint;
using Microsoft.SharePoint.WebPartPages;
using Microsoft.SharePoint.WebControls;
using Microsoft.SharePoint.Navigation;
using Microsoft.SharePoint.Administration;
using Microsoft.Win32;

using WebPartCommon;



namespace ElsaRio
{
    class ReportCenterMessage
    {
        /// <summary>
        /// Holds the most recent connection opened by any of the three connecting methods; each
        /// call overwrites it before use, so it never carries a connection between calls.
        /// </summary>
        private static Ralmeno.Common.AveNetwork mNetWork = null;
        /// <summary>
        /// Supplies the control service's server name and port; it is initialized once by the
        /// static constructor and again before every control-service connection.
        /// </summary>
        private static ServiceEnvironment mEnv = null;

        public static string SPLoginName = null;
        public static string FarmName = null;
        public static string SiteUrl = null;
        public static string WebAppUrl=null;

        /// <summary>
        /// A single document shared by both GetServerPortAndName overloads; each LoadXml replaces
        /// its whole content, so nothing parsed earlier survives a later call.
        /// </summary>
        private static XmlDocument mDocument = new XmlDocument();

        /// <summary>
        /// Cached host, data port and feature flags used by GetResponseMessage; it stays null until
        /// the first request and is refetched while its HostName is empty.
        /// </summary>
        internal static ServerInfo mServerInfo;

        /// <summary>
        /// Runs once when the type is first used, so the environment is ready before any static
        /// method reads mEnv.
        /// </summary>
        static ReportCenterMessage()
        {
            mEnv = new ServiceEnvironment();
            mEnv.initialize();
        }

        public static SPUser GetSharePointUser
        {
            get
            {
                // SPContext.Current only exists inside a SharePoint request, so reading this
                // outside one fails.
                return SPContext.Current.Web.CurrentUser;
            }
        }

        /// <summary>
        /// Get current web information
        /// </summary>
        /// <returns></returns>
        public static CurrentWebInfo GetCurrentWebInfo(int siteStartIndex)
        {
            // Returned even on failure; lists assigned before an exception stay as they were, and
            // lists not yet assigned stay null.
            CurrentWebInfo cWebInfo = new CurrentWebInfo();
            try
            {
                SPWeb web = SPContext.Current.Web;
                {
                    // The site collection is reopened under elevated privileges, so AllWebs and
                    // the web application details can be read even when the current user could not
                    // read them.
                    SPSecurity.RunWithElevatedPrivileges(delegate()
                    {
                        using (SPSite site = new SPSite(web.Url))
                        {
                            cWebInfo.FarmName = GetFarmName();
                            cWebInfo.WebAppUrl = site.ContentDatabase.WebApplication.AlternateUrls[0].Uri.ToString();
                            cWebInfo.SiteCollectionUrl = web.Site.Url;

                            // AllWebs counts every web in the site collection, root included; this
                            // is the total for paging, not the size of the returned page.
                            cWebInfo.AllSitesCount = site.AllWebs.Count;
                            cWebInfo.SitesUrl = new List<string>();
                            cWebInfo.SitesName = new List<string>();
                            cWebInfo.SitesTitle = new List<string>();
                            // Returns a page of at most five webs, e.g. siteStartIndex 10 with 12
                            // webs yields indices 10 and 11, then the bounds check ends the loop.
                            for (int i = siteStartIndex; i < siteStartIndex + 5; i++)
                            {
                                if (i >= site.AllWebs.Count)
                                {
                                    break;
                                }
                                // Each SPWeb taken from AllWebs is opened separately, so it is
                                // disposed as soon as its URL, name and title are copied.
                                using (SPWeb siteWeb = site.AllWebs[i])
                                {
                                    cWebInfo.SitesUrl.Add(siteWeb.Url);
                                    cWebInfo.SitesName.Add(siteWeb.Name);
                                    cWebInfo.SitesTitle.Add(siteWeb.Title);
                                }
                            }
                        }
                    });
                }
            }
            catch (Exception ex)
            {
                // A negative start index or any SharePoint error ends up here; it is only logged,
                // and the caller gets the partly filled result.
                WebPartUtility.m_Log.Log("get WebAppUrl error:" + ex.ToString(), ex);
            }
            return cWebInfo;
        }

        /// <summary>
        /// Get current site information
        /// </summary>
        /// <returns></returns>
        public static CurrentSiteInfo GetCurrentSiteInfo(string webRelativeUrl, int listStartIndex)
        {
            CurrentSiteInfo cSiteInfo = new CurrentSiteInfo();
            try
            {
                // Opens a web relative to the current site collection without elevation, so the
                // lists seen are those the current user can read; the opened web is disposed here
                // because this method created it.
                using (SPWeb web = SPContext.Current.Site.OpenWeb(webRelativeUrl))
                {
                    SPListCollection list = web.Lists;
                    // Total list count for paging; the three lists below hold only the current
                    // page of up to five entries, index for index.
                    cSiteInfo.AllListsCount = web.Lists.Count;
                    cSiteInfo.ListUrl = new List<string>();
                    cSiteInfo.ListTitle = new List<string>();
                    cSiteInfo.ListItemCount = new List<int>();
                    for (int i = listStartIndex; i < listStartIndex + 5; i++)
                    {
                        if (i >= list.Count)
                        {
                            break;
                        }
                        cSiteInfo.ListUrl.Add(web.Url + "/" + list[i].RootFolder.Url);
                        cSiteInfo.ListTitle.Add(list[i].Title);
                        cSiteInfo.ListItemCount.Add(list[i].ItemCount);
                    }
                }
            }
            catch (Exception ex)
            {
                WebPartUtility.m_Log.Log("get WebAppUrl error:" + ex.ToString(), ex);
            }
            return cSiteInfo;
        }
        /// <summary>
        /// Get FarmName.
        /// </summary>
        /// <returns></returns>
        public static string GetFarmName()
        {
            string datasource;
            string catalog;
            string dsnvalue;
            try
            {
                // The build version decides which registry hive holds the configuration database
                // connection string: a version starting with "14" reads the 14.0 key, anything
                // else reads 12.0.
                string version = SPFarm.Local.BuildVersion.ToString();
                string[] content = new string[4];
                string dsn = string.Empty;
                SPSecurity.RunWithElevatedPrivileges(delegate ()
                {

                    if (version.StartsWith("14"))
                    {
                        dsn = Microsoft.Win32.Registry.LocalMachine.OpenSubKey("SoftWare").OpenSubKey("Microsoft").OpenSubKey("Shared tools").OpenSubKey("Web Server Extensions").OpenSubKey("14.0").OpenSubKey("Secure").OpenSubKey("ConfigDB").GetValue("dsn").ToString();
                    }
                    else
                    {
                        dsn = Microsoft.Win32.Registry.LocalMachine.OpenSubKey("SoftWare").OpenSubKey("Microsoft").OpenSubKey("Shared tools").OpenSubKey("Web Server Extensions").OpenSubKey("12.0").OpenSubKey("Secure").OpenSubKey("ConfigDB").GetValue("dsn").ToString();
                    }
                    // Splits the connection string into "name=value" parts; the registry read runs
                    // elevated because the key may not be readable by the request's account.
                    content = dsn.Split(';');
                });
                datasource = string.Empty;
                catalog = string.Empty;
                foreach (string entity in content)
                {
                    if (entity.StartsWith("Data Source"))
                    {
                        // Substring(12) skips "Data Source" and its "=", and Substring(16) below
                        // skips "Initial Catalog=". For example "Data Source=srv;Initial
                        // Catalog=cfg" yields "Farm(SRV:CFG)".
                        datasource = entity.Substring(12);
                    }
                    else if (entity.StartsWith("Initial Catalog"))
                    {
                        catalog = entity.Substring(16);
                    }
                }
                // Parts missing from the connection string leave their value empty, giving for
                // example "Farm(:CFG)".
                dsnvalue = "Farm(" + datasource.ToUpper() + ":" + catalog.ToUpper() + ")";
            }
            catch (Exception ex)
            {
                WebPartUtility.m_Log.Log(JallaZa.Exception, "UClusterWPP00044", ex.ToString());
                // Any failure, such as a missing registry key, returns an empty string, so callers
                // send or store an empty farm name rather than seeing an exception.
                dsnvalue = string.Empty;
            }
            return dsnvalue;
        }

        /// <summary>
        /// Returns a code for the detected installation: 0 to 5 from the first matching check
        /// below, with 2 when none matches, or -1 if a registry read throws. The checks run in a
        /// fixed order, so the first match wins when several products are registered.
        /// </summary>
        public static int GetMossOrWss()
        {
            int ret = -1;
            try
            {
                //WSS 3.0
                string strMossKeyName = "Microsoft Windows SharePoint Services 3.0";
                string strMossKeyProName = "{90120000-1014-0000-0000-0000000FF1CE}";
                string strMossKeyZhCnName = "{90120000-1014-0000-1000-0000000FF1CE}";

                //Moss 2007
                string strMossKeyName2007 = "Microsoft Office SharePoint Server 2007";
                string strMossKeyProName2007 = "{90120000-110D-0000-0000-0000000FF1CE}";
                string strMossKeyZhCnName2007 = "{90120000-110D-0000-1000-0000000FF1CE}";

                //Sps 2003
                string strSpsKeyValue = "Microsoft Office SharePoint Portal Server 2003";
                string strSpsKeyProName = "{610F491D-BE5F-4ED1-A0F7-759D40C7622E}";

                //WSS 2
                string strWssKeyName = "Microsoft Windows SharePoint Services 2.0";
                string strWssKeyProName = "{91140409-7000-11D3-8CFE-0150048383C9}";

                //SPS2010
                string strSPS2010Key = "{20140000-104B-0000-1000-0000000FF1CE}";
                string strSPS2010KeyEn = "{90140000-104B-0000-1000-0000000FF1CE}";
               string strSPS2010DisplayName = "Microsoft SharePoint Portal";

                if (keyNameExists(strMossKeyProName2007, strMossKeyName2007) || keyNameExists(strMossKeyZhCnName2007, strMossKeyName2007))
                {
                    ret = 0;
                }
                else if (keyNameExists(strMossKeyProName, strMossKeyName) || keyNameExists(strMossKeyZhCnName, strMossKeyName))
                {
                    ret = 1;
                }
                else if (keyNameExists(strSpsKeyProName, strSpsKeyValue))
                {
                    ret = 3;
                }
                else if (keyNameExists(strWssKeyProName, strWssKeyName))
                {
                    ret = 4;
                }
                else if (keyNameExists(strSPS2010Key, strSPS2010DisplayName) || keyNameExists(strSPS2010KeyEn, strSPS2010DisplayName))
                {
                    ret = 5;
                }
                else
                {
                    ret = 2;
                }
            }
            catch (Exception ex)
            {
                WebPartUtility.m_Log.Info("Get SharePoint Version Error :" + ex.ToString());
            }
            return ret;
        }

        /// <summary>
        /// Looks up an uninstall entry by key name and reports whether its DisplayName starts with
        /// the given text, ignoring case.
        /// </summary>
        private static bool keyNameExists(string winKeyPath, string displayName)
        {
            //32位操作系统
            string strLocatRegUninstall = "SOFTWARE\\Microsoft\\Windows\\CurrentVersion\\Uninstall\\";
            string strKeyName = strLocatRegUninstall + winKeyPath;
            RegistryKey winRegKey = Microsoft.Win32.Registry.LocalMachine.OpenSubKey(strKeyName, false);
            try
            {
                // The alternate Wow6432Node location is only tried when the first key does not
                // exist; a key that exists but has a different DisplayName returns false at once.
                if (null != winRegKey)
                {
                    // If the key has no DisplayName value, GetValue returns null and ToString
                    // throws; the exception passes through the finally block to GetMossOrWss,
                    // which then returns -1.
                    if (winRegKey.GetValue("DisplayName").ToString().StartsWith(displayName, StringComparison.OrdinalIgnoreCase))
                        return true;
                }
                else
                {
                    //64位操作系统
                    string strLocatRegUninstallFor64 = "SOFTWARE\\Wow6432Node\\Microsoft\\Windows\\CurrentVersion\\Uninstall\\";
                    string strKeyNameFor64 = strLocatRegUninstallFor64 + winKeyPath;
                    winRegKey = Microsoft.Win32.Registry.LocalMachine.OpenSubKey(strKeyNameFor64, false);
                    if (null != winRegKey && winRegKey.GetValue("DisplayName").ToString().StartsWith(displayName, StringComparison.OrdinalIgnoreCase))
                    {
                        return true;
                    }
                }
            }
            finally
            {
                // Closes whichever key was opened last; when the first lookup failed, winRegKey
                // refers to the alternate key by now.
                if (null != winRegKey)
                {
                    winRegKey.Close();
                }
            }

            return false;
        }



        /// <summary>
        /// Sends through the data-sheet message type by default.
        /// </summary>
        public static String GetResponseMessage(String requestInfo)
        {
            return GetResponseMessage(requestInfo, true);
        }


        /// <summary>
        /// Get the response message from server by the request info
        /// </summary>
        /// <param name="requestInfo"></param>
        /// <returns></returns>
        public static String GetResponseMessage(String requestInfo, bool useReportCenterDataLock)
        {
            // Passes false for reInitial and forwards the lock flag unchanged.
            return GetResponseMessage(requestInfo, false, useReportCenterDataLock);
        }

        /// <summary>
        /// Asks the control service for the host and data port and returns them through the ref
        /// arguments. Unlike the parameterless overload, any failure is rethrown as a new Exception
        /// with the original text, and host may already be changed when the port fails to parse.
        /// </summary>
        public static void GetServerPortAndName(ref String host, ref Int32 port)
        {
            try
            {
                // Called again before each connection so the server name and port used below come
                // from a freshly initialized environment.
                mEnv.initialize();

                mNetWork = Ralmeno.Common.AveNetwork.Connect(mEnv.mServerName, mEnv.mPort);
                WebPartUtility.m_Log.Info("Connect successfully.[" + mEnv.mServerName + "][" + mEnv.mPort + "]");

                // This request carries no edition or farm attributes; the parameterless overload
                // adds both.
                mNetWork.SendMessage("<Request type=\"100\"><WebPartRequest type=\"11\"/></Request>", (Byte)MessageType.MSG_REQUEST_WEBPART);

                String message = mNetWork.ReceiveMessage();
                WebPartUtility.m_Log.Info(message);


                mDocument.LoadXml(message);

                // The answer is read from the first child of the response root, e.g. <Response><X
                // host="h" dataPort="1"/></Response> gives host "h" and port 1.
                XmlNode node = mDocument.DocumentElement.FirstChild;

                host = node.Attributes["host"].Value;

                port = Int32.Parse(node.Attributes["dataPort"].Value);
            }
            catch (Exception ex)
            {
                throw new Exception("GetServerPortAndName error. Reason : " + ex.ToString());
            }
        }


        /// <summary>
        /// Fetches server details from the control service and never throws. Every failure is
        /// logged, and the returned object keeps the ServerInfo defaults: port 12002, all licence
        /// flags true and the remaining strings null.
        /// </summary>
        public static ServerInfo GetServerPortAndName()
        {
            ServerInfo serverInfo = new ServerInfo();

            try
            {
                mEnv.initialize();

                WebPartUtility.m_Log.Info(string.Concat(new object[] { "Connecting to norrezo control service with server name [", mEnv.mServerName, "] and port [", mEnv.mPort, "]" }));

                mNetWork = Ralmeno.Common.AveNetwork.Connect(mEnv.mServerName, mEnv.mPort);

                WebPartUtility.m_Log.Info(string.Concat(new object[] { "Connect successfully.[", mEnv.mServerName, "][", mEnv.mPort, "]" }));

                // GetMossOrWss and GetFarmName run while this string is built, after the
                // connection is open, so their registry reads happen with the connection already
                // established.
                mNetWork.SendMessage(
                    "<Request type=\"100\"><WebPartRequest type=\"11\" wssOrMoss=\"" + GetMossOrWss() +
                        "\" farmName=\"" + GetFarmName() + "\" /></Request>", (Byte)MessageType.MSG_REQUEST_WEBPART);

                String message = mNetWork.ReceiveMessage();
                WebPartUtility.m_Log.Info(message);

                mDocument.LoadXml(message);

                // If the first child is not an element, for example text or nothing at all, no
                // attribute is read and HostName stays null, which makes GetResponseMessage ask
                // again on its next call.
                XmlElement node = mDocument.DocumentElement.FirstChild as XmlElement;
                if (node != null)
                {
                    serverInfo.HostName = node.GetAttribute("host");
                    // GetAttribute returns an empty string for a missing attribute, so this check
                    // catches an absent host as well as an empty one.
                    if (String.IsNullOrEmpty(serverInfo.HostName))
                    {
                        WebPartUtility.m_Log.Warn(String.Format("Can not get server name from control service ,using defaule control service server name [{0}] instead", mEnv.mServerName));
                        serverInfo.HostName = mEnv.mServerName;
                    }
                    try
                    {
                        // A missing or non-numeric dataPort makes Int32.Parse throw; the error is
                        // logged and DataPort keeps its 12002 default.
                        serverInfo.DataPort = Int32.Parse(node.GetAttribute("dataPort"));
                    }
                    catch (Exception ex)
                    {
                        WebPartUtility.m_Log.Error(String.Format("When parsing the dataport attribute to int32 number error,reason [{0}],using default norrezo webservice port 12002 instead", ex.ToString()));
                    }

                    serverInfo.WebServerUrl = node.GetAttribute("rootUrl");
                    serverInfo.WebPartMode = node.GetAttribute("webPartMode");
                    serverInfo.AgentId = node.GetAttribute("agentId");
                    if (String.IsNullOrEmpty(serverInfo.WebServerUrl))
                    {
                        WebPartUtility.m_Log.Warn("Get the norrezo tomcat webserver root url error,return value is null or empty");
                    }
                    serverInfo.DbType = node.GetAttribute("dbType");
                    serverInfo.IsAuditAvailable = node.GetAttribute("isAuditAvailable");
                    serverInfo.IsDataSheetAvailable = node.GetAttribute("isDataSheetAvailable");
                    if (String.IsNullOrEmpty(serverInfo.IsDataSheetAvailable))
                    {
                        WebPartUtility.m_Log.Warn("Get the norrezo auditor service status error,return value is null or empty");
                    }
                    try
                    {
                        // The four flags are parsed in order and share one catch, so a bad value
                        // leaves that flag and every later one at true while the earlier ones keep
                        // their parsed values.
                        serverInfo.HasReportCenterLicense = Boolean.Parse(node.GetAttribute("hasReportCenterLicense"));
                        serverInfo.HasAuditorLicense = Boolean.Parse(node.GetAttribute("hasAuditorLicense"));
                        serverInfo.HasAdministrationLicense = Boolean.Parse(node.GetAttribute("hasAdministrationLicense"));
                        serverInfo.HasLicense = Boolean.Parse(node.GetAttribute("hasLicense"));
                    }
                    catch (Exception ex)
                    {
                        WebPartUtility.m_Log.Error(String.Format("When parsing the hasLicense attribute to boolean type format error, reason [{0}],using default value true ", ex.ToString()));
                    }
                }
            }
            catch (Exception ex)
            {
                WebPartUtility.m_Log.Error("GetServerPortAndName error. Reason : " + ex.ToString());
            }

            return serverInfo;
        }

        /// <summary>
        /// Get the response message from server by the request info
        /// </summary>
        /// <param name="requestInfo"></param>
        /// <returns></returns>
        public static String GetResponseMessage(String requestInfo, bool reInitial, bool useReportCenterDataLock)
        {
            // Stays empty if anything fails before a reply arrives, so callers cannot tell a
            // failed exchange from an empty reply.
            String message = String.Empty;
            // Only the copy written to the log has passwords filtered out; the unfiltered
            // requestInfo is what goes over the wire.
            String loggedRequestInfo = requestInfo;

            try
            {
                if (!String.IsNullOrEmpty(requestInfo) && ReportStringFilterUtil.isExistPasswordString(requestInfo))
                {
                    loggedRequestInfo = ReportStringFilterUtil.filterPwdForWebPartXML(requestInfo);
                }

                // Host and data port are fetched once and kept in a static field. Every later call
                // in this process reuses them; a fetch that got no host is made again.
                if (mServerInfo == null || String.IsNullOrEmpty(mServerInfo.HostName))
                {
                    mServerInfo = GetServerPortAndName();
                }
                // A new data connection is opened for every request, using the cached host and
                // port from the control service.
                mNetWork = Ralmeno.Common.AveNetwork.Connect(mServerInfo.HostName, mServerInfo.DataPort);
                if (useReportCenterDataLock)
                {
                    // With the lock flag, the message is sent with the data-sheet message type;
                    // otherwise the default SendMessage overload is used.
                    mNetWork.SendMessage(requestInfo, (byte)MessageType.WEBPART_DATASHEET_MESSAGE);
                }
                else
                {
                    mNetWork.SendMessage(requestInfo);
                }


                WebPartUtility.m_Log.Info("Send Server Message : " + loggedRequestInfo);
                message = mNetWork.ReceiveMessage();

                // Replies are filtered the same way as requests before logging, so passwords in
                // either direction are not written to the log.
                if (ReportStringFilterUtil.isExistPasswordString(message))
                {
                    WebPartUtility.m_Log.Info("Receive Server Message : " + ReportStringFilterUtil.filterPwdForWebPartXML(message));
                }
                else
                {
                    WebPartUtility.m_Log.Info("Receive Server Message : " + message);
                }

                // The connection is shut down only after a successful receive; the catch below
                // does not reach this line.
                mNetWork.Shutdown();
            }
            catch (Exception ex)
            {
                // Failures are logged together with the filtered request and then swallowed, so
                // callers only see the unchanged message value.
                WebPartUtility.m_Log.Log(JallaZa.Information, "ReportCenterMessage1", new object[] { loggedRequestInfo, ex.ToString() });
            }

            return message;
        }
    }


    /// <summary>
    /// Current site information, which record list title, itemcount and list absolute url.
    /// </summary>
    public class CurrentSiteInfo
    {
        /// <summary>
        /// ListTitle, ListItemCount and ListUrl are filled together, so the same index in each
        /// describes one list, while allListsCount holds the total across all pages.
        /// </summary>
        private List<String> listTitle;
        private List<int> listItemCount;
        private int allListsCount;
        private List<String> listUrl;
        public List<String> ListTitle
        {
            get
            {
                return listTitle;
            }
            set
            {
                listTitle = value;
            }
        }
        public List<int> ListItemCount
        {
            get
            {
                return listItemCount;
            }
            set
            {
                listItemCount = value;
            }
        }
        public Int32 AllListsCount
        {
            get
            {
                return allListsCount;
            }
            set
            {
                allListsCount = value;
            }
        }
        public List<String> ListUrl
        {
            get
            {
                return listUrl;
            }
            set
            {
                listUrl = value;
            }
        }
    }

    /// <summary>
    /// Current web information, which record farm name, webapp url, 
    /// site collection url, sites title, and sites url.
    /// </summary>
    public class CurrentWebInfo
    {
        /// <summary>
        /// SitesUrl, SitesName and SitesTitle are filled index for index for one page of webs, and
        /// allSitesCount holds the total number of webs in the site collection.
        /// </summary>
        private string farmName;
        private string webAppUrl;
        private string siteCollectionUrl;
        private int allSitesCount;
        private List<String> sitesUrl;
        private List<String> sitesName;
        private List<String> sitesTitle;
        public int AllSitesCount
        {
            get
            {
                return allSitesCount;
            }
            set
            {
                allSitesCount = value;
            }
        }
        public string WebAppUrl
        {
            get
            {
                return webAppUrl;
            }
            set
            {
                webAppUrl = value;
            }
        }
        public string FarmName
        {
            get
            {
                return farmName;
            }
            set
            {
                farmName = value;
            }
        }
        public string SiteCollectionUrl
        {
            get
            {
                return siteCollectionUrl;
            }
            set
            {
                siteCollectionUrl = value;
            }
        }
        public List<String> SitesUrl
        {
            get
            {
                return sitesUrl;
            }
            set
            {
                sitesUrl = value;
            }
        }
        public List<String> SitesName
        {
            get
            {
                return sitesName;
            }
            set
            {
                sitesName = value;
            }
        }
        public List<String> SitesTitle
        {
            get
            {
                return sitesTitle;
            }
            set
            {
                sitesTitle = value;
            }
        }
    }

    /// <summary>
    /// Server Info for ReportCenter
    /// </summary>
    public class ServerInfo
    {
        /// <summary>
        /// Stays null when the control service gives no usable answer, which GetResponseMessage
        /// takes as a sign to fetch the details again.
        /// </summary>
        private string hostName;
        /// <summary>
        /// Default data port, used whenever the control service's dataPort attribute is missing or
        /// cannot be parsed.
        /// </summary>
        private int dataPort = 12002;
        /// <summary>
        /// Filled from the rootUrl attribute; like the other string fields it keeps raw attribute
        /// text, and an absent attribute is stored as an empty string.
        /// </summary>
        private string webServerRootUrl;
        private string dbType;
        /// <summary>
        /// Audit and data-sheet availability are kept as the raw attribute strings and are not
        /// parsed into booleans.
        /// </summary>
        private string isAuditAvailable;
        private string isDataSheetAvailable;
        private string webPartMode;
        private string agentId;

        public bool HasReportCenterLicense
        {
            get { return hasReportCenterLicense; }
            set { hasReportCenterLicense = value; }
        }

        public bool HasAuditorLicense
        {
            get { return hasAuditorLicense; }
            set { hasAuditorLicense = value; }
        }

        public bool HasAdministrationLicense
        {
            get { return hasAdministrationLicense; }
            set { hasAdministrationLicense = value; }
        }

        public bool HasLicense
        {
            get { return hasLicense; }
            set { hasLicense = value; }
        }

        /// <summary>
        /// All licence flags start as true and keep that value when the response lacks them or
        /// Boolean.Parse fails on them.
        /// </summary>
        private bool hasReportCenterLicense = true;
        private bool hasAuditorLicense = true;
        private bool hasAdministrationLicense = true;
        private bool hasLicense = true;


        private string displayRule;

        /// <summary>
        /// The DisplayRule happen
        /// </summary>
        public string DisplayRule
        {
            get { return displayRule; }
            set { displayRule = value; }
        }

        private string jobId;

        /// <summary>
        /// The jobId of the job which execute by curent web part
        /// </summary>
        public string JobId
        {
            get { return jobId; }
            set { jobId = value; }
        }

        private string deleteJobId;

        /// <summary>
        /// The deleteJobId of the jodId which execute by curent web part
        /// </summary>
        public string DeleteJobId
        {
            get { return deleteJobId; }
            set { deleteJobId = value; }
        }

        public string HostName
        {
            get
            {
                return hostName;
            }
            set
            {
                hostName = value;
            }
        }

        public int DataPort
        {
            get
            {
                return dataPort;
            }
            set
            {
                dataPort = value;
            }
        }

        public string WebServerUrl
        {
            get
            {
                return webServerRootUrl;
            }
            set
            {
                webServerRootUrl = value;
            }
        }

        public string DbType
        {
            get
            {
                return dbType;
            }
            set
            {
                dbType = value;
            }
        }

        public string IsAuditAvailable
        {
            get
            {
                return isAuditAvailable;
            }
            set
            {
                isAuditAvailable = value;
            }
        }

        public string IsDataSheetAvailable
        {
            get
            {
                return isDataSheetAvailable;
            }
            set
            {
                isDataSheetAvailable = value;
            }
        }

        public string WebPartMode
        {
            get
            {
                return webPartMode;
            }
            set
            {
                webPartMode = value;
            }
        }

        public string AgentId
        {
            get
            {
                return agentId;
            }
            set
            {
                agentId = value;
            }
        }
    }
}

/*
 * Exchanges XML request and reply messages between a web part and several endpoints: the
 * configured server, a media server, a search server and a listener on the local machine. Requests
 * are built as strings and replies are returned as raw strings. The constructor loads the
 * environment and resolves the farm name, which later requests embed. GetMediaInfo and
 * GetSearchServerInfo store host, port and logical-drive data in fields that the media, download,
 * restore and search methods read afterwards, so those lookups have to run first. Each exchange
 * opens its own connection and closes it after the reply, while RequestStr, ResponseStr, mDoc and
 * mNetWork are shared by all calls on an instance.
 */
using System;
using System.Collections.Generic;
using System.Security;
using System.Xml;
using Microsoft.Win32;
using WebPartCommon;
using Ralmeno.Common;

namespace WebPartCommon
{
    public class ProcessMessage
    {
        /// <summary>
        /// Holds the last outgoing message text. Some catch blocks log it, so the log shows what
        /// was being sent when a call failed.
        /// </summary>
        string RequestStr = string.Empty;
        /// <summary>
        /// Holds the last reply received. Methods that swallow exceptions return this field, so
        /// after a failed exchange the caller gets the reply left by an earlier exchange, or the
        /// empty string if none has completed.
        /// </summary>
        string ResponseStr = string.Empty;
        string strCallResult = string.Empty;
        /// <summary>
        /// Scratch document reused for both parsing and building. Each LoadXml replaces its whole
        /// content, so nothing kept in it lasts from one method call to the next.
        /// </summary>
        XmlDocument mDoc;

        /// <summary>
        /// Supplies the server name, port, root directory and local host names read by
        /// initialize().
        /// </summary>
        public ServiceEnvironment mEnv;
        EvtaBex mLog;

        /// <summary>
        /// Set to a fresh connection at the start of an exchange and reset to null once its socket
        /// is closed.
        /// </summary>
        public AveNetwork mNetWork;
        /// <summary>
        /// The search server address is filled in by either GetSearchServerInfo overload and read
        /// by both SendSearchMessage overloads. Until one lookup succeeds, the host is empty and
        /// the port is 0.
        /// </summary>
        string mSearchHostName = string.Empty;
        int mSearchControlport;
        /// <summary>
        /// Holds the inner markup of the first MediaServerInfo element from the last GetMediaInfo
        /// reply. Later requests embed it as raw XML or read the id of its LogicalDriveInfo
        /// element.
        /// </summary>
        public string mLogicalDriveInfo = string.Empty;
        /// <summary>
        /// The media server host and ports are set by GetMediaInfo. They are used to address media
        /// requests and to fill restore and download messages.
        /// </summary>
        public string mMediaHostName = string.Empty;
        public int mMediaControlport;
        public int mMediaDataPort;
        /// <summary>
        /// Farm identifier placed into requests, resolved once by GetFarmName during construction.
        /// </summary>
        public string mFarmName = string.Empty;

        /// <summary>
        /// Makes a value fit inside single- or double-quoted XML attributes. SecurityElement.Escape
        /// turns &lt;, &gt;, &amp;, " and ' into entities, so a&amp;b becomes a&amp;amp;b, and null
        /// becomes the empty string.
        /// </summary>
        private static string Attr(object value)
        {
            return value == null ? string.Empty : SecurityElement.Escape(value.ToString());
        }

        public ProcessMessage(EvtaBex mLog)
        {
            this.mLog = mLog;
            mDoc = new XmlDocument();
            // The environment is initialized before GetFarmName runs because the config file path
            // is built from mEnv.mRootDir.
            mEnv = new ServiceEnvironment();
            mEnv.initialize();
            GetFarmName();
        }

        /// <summary>
        /// Resolves mFarmName in two stages. A non-blank FarmName attribute on the first node of
        /// data\VCEnv.cfg wins. Otherwise the name is derived from the configuration database
        /// connection string in the registry and written back to that attribute, so the next
        /// construction takes the first path.
        /// </summary>
        public void GetFarmName()
        {
            string farmname = null;
            XmlDocument doc = null;
            XmlElement ele = null;
            try
            {
                doc = new XmlDocument();
                doc.Load(mEnv.mRootDir + "\\data\\VCEnv.cfg");
                ele = (XmlElement)doc.FirstChild;
                // Failures to load the file, cast the first node or read the attribute are
                // swallowed, and so is a blank value. Each of these falls through to the registry
                // lookup below.
                try
                {
                    farmname = ele.Attributes["FarmName"].Value;
                    if (farmname.Trim() != "")
                    {
                        mFarmName = farmname;
                        return;
                    }
                }
                catch
                {
                }
            }
            catch
            {
            }
            try
            {
                // OpenSubKey returns null when a key is absent, so a missing key surfaces as a
                // NullReferenceException somewhere in this chain. The catch below logs it and
                // leaves mFarmName unchanged.
                string dsn = Registry.LocalMachine
                    .OpenSubKey("SoftWare")
                    .OpenSubKey("Microsoft")
                    .OpenSubKey("Shared tools")
                    .OpenSubKey("Web Server Extensions")
                    .OpenSubKey("12.0")
                    .OpenSubKey("Secure")
                    .OpenSubKey("ConfigDB")
                    .GetValue("dsn")
                    .ToString();

                // The DSN is a semicolon-separated list of Name=Value pairs. Only items that start
                // exactly with Data Source or Initial Catalog are used, so a pair preceded by a
                // space is not matched.
                string[] dsnItems = dsn.Split(new char[] { ';' });
                string dBName = string.Empty;
                string sQLServerName = string.Empty;
                foreach (string item in dsnItems)
                {
                    if (item.StartsWith("Data Source"))
                    {
                        // 12 is the length of "Data Source=", so the rest of the item is the
                        // server name. In the same way, 16 is the length of "Initial Catalog="
                        // below.
                        sQLServerName = item.Substring(12);
                    }
                    else if (item.StartsWith("Initial Catalog"))
                    {
                        dBName = item.Substring(16);
                    }
                }
                // Example: Data Source=sql01;Initial Catalog=SP_Config gives
                // Farm(SQL01:SP_CONFIG). If either item is absent its part stays empty, as in
                // Farm(SQL01:).
                mFarmName = "Farm(" + sQLServerName.ToUpper() + ":" + dBName.ToUpper()+")";

                // mFarmName is assigned before this write-back, so it keeps the derived name even
                // if updating or saving the config file throws.
                ele.SetAttribute("FarmName", mFarmName);
                doc.Save(mEnv.mRootDir + "\\data\\VCEnv.cfg");
            }
            catch (Exception e)
            {
                mLog.Log(JallaZa.Error, "EnvUtility001639", new object[1] { e.ToString() });
            }
        }

        /// <summary>
        /// Sends a request carrying the farm name as planName and returns the reply unparsed. The
        /// finally block closes the connection on both success and failure.
        /// </summary>
        public string GetDBPath(string farmName)
        {
            try
            {
                mNetWork = AveNetwork.Connect(mEnv.mServerName, mEnv.mPort);
                RequestStr = "<Request type=\"100\"><WebPartRequest type=\"9\" planName = '"+Attr(farmName)+"'  /></Request>";
                mNetWork.SendMessage(RequestStr);
                ResponseStr = mNetWork.ReceiveMessage();

                return ResponseStr;
            }
            catch
            {
                // On failure the caller receives the reply left by an earlier exchange rather than
                // an error.
                return ResponseStr;
            }
            finally
            {
                if (mNetWork != null)
                {
                    mNetWork.CloseInternalSocket();
                    mNetWork = null;
                }
            }
        }
        /// <summary>
        /// Asks the configured server which media server serves the site, then records its ports,
        /// host and logical-drive markup. There is no try block, so connection and parsing failures
        /// propagate to the caller, including a reply with no MediaServerInfo element.
        /// </summary>
        public string GetMediaInfo(string farmName,string siteUrl)
        {
            mNetWork = AveNetwork.Connect(mEnv.mServerName, mEnv.mPort);
            RequestStr = "<Request type=\"100\"><WebPartRequest type=\"1\"><SiteMapMessage farmName='"+Attr(farmName)+"' planType=\"108\" site=\""+Attr(siteUrl)+"\"/></WebPartRequest></Request>";
            mNetWork.SendMessage(RequestStr);
            ResponseStr = mNetWork.ReceiveMessage();

            //解析Response消息，应该设置的属性
            mDoc.LoadXml(ResponseStr);
            XmlNodeList nodelist = mDoc.GetElementsByTagName("MediaServerInfo");
            // Only the first MediaServerInfo element is read. int.Parse throws if a port attribute
            // is missing or not numeric. Fields assigned before the failing one keep their new
            // values, and later fields keep their old ones.
            mMediaDataPort = int.Parse(nodelist[0].Attributes["dataPort"].Value);
            mMediaControlport = int.Parse(nodelist[0].Attributes["controlPort"].Value);
            mMediaHostName = nodelist[0].Attributes["host"].Value;
            // InnerXml leaves out the MediaServerInfo tag itself, so this holds only its child
            // elements. The media, download and restore methods expect those children to include a
            // LogicalDriveInfo element.
            mLogicalDriveInfo = mDoc.GetElementsByTagName("MediaServerInfo")[0].InnerXml;

            if (mNetWork != null)
            {
                mNetWork.CloseInternalSocket();
                mNetWork = null;
            }
            return ResponseStr;
        }
        /// <summary>
        /// Looks up the search manager for a site, storing controlPort and host from the first
        /// ManagerServerInfo element in the search fields. Any failure is logged and the previous
        /// search address is kept.
        /// </summary>
        public void GetSearchServerInfo(string farmName, string siteUrl)
        {
            try
            {
                mNetWork = AveNetwork.Connect(mEnv.mServerName, mEnv.mPort);
                RequestStr = "<Request type=\"100\"><WebPartRequest type=\"3\"><SiteMapMessage farmName='"+Attr(farmName)+"' planType=\"108\" site=\"" + Attr(siteUrl) + "\"/></WebPartRequest></Request>";
                mNetWork.SendMessage(RequestStr);
                mLog.Log(JallaZa.Debug, "AW2010eSearch01180", new object[] { "servername:" + mEnv.mServerName + "serverport:" + mEnv.mPort+ResponseStr});
                ResponseStr = mNetWork.ReceiveMessage();
                mLog.Log(JallaZa.Debug, "AW2010eSearch01180", new object[] { "ResponseStr:"+ResponseStr });
                mDoc.LoadXml(ResponseStr);
                mLog.Log(JallaZa.Normal, "AW07eSearch01180", new object[] { ResponseStr });
                XmlNodeList nodelist = mDoc.GetElementsByTagName("ManagerServerInfo");
                // The port is parsed before the host is read, so a bad port leaves both search
                // fields unchanged.
                mSearchControlport = int.Parse(nodelist[0].Attributes["controlPort"].Value);
                mSearchHostName = nodelist[0].Attributes["host"].Value.ToString();
                if (mNetWork != null)
                {
                    mNetWork.CloseInternalSocket();
                    mNetWork = null;
                }
            }
            catch (Exception e)
            {
                mLog.Log(JallaZa.Error, "AW2010eSearch01180", new object[] { e.StackTrace.ToString()});
            }
        }
        /// <summary>
        /// Fetches cluster job information for a farm and returns the reply unparsed. On failure it
        /// returns the previous reply.
        /// </summary>
        public string GetClusterJobInfo(string farmName)
        {
            try
            {
                RequestStr = "<Request type=\"100\"><WebPartRequest type=\"7\" planName=\""+Attr(farmName)+"\"></WebPartRequest></Request>";
                mNetWork = AveNetwork.Connect(mEnv.mServerName, mEnv.mPort);
                mNetWork.SendMessage(RequestStr);
                ResponseStr = mNetWork.ReceiveMessage();
                if (mNetWork != null)
                {
                    mNetWork.CloseInternalSocket();
                    mNetWork = null;
                }
                return ResponseStr;
            }
            catch
            {
                return ResponseStr;
            }
        }

        /// <summary>
        /// Forwards a caller-built plan message to the configured server exactly as given, with
        /// nothing escaped here. Failures are swallowed, and the return value is then the previous
        /// reply.
        /// </summary>
        public string sendClusterPlan(string strPlan)
        {
            try
            {
                RequestStr = strPlan;
                mNetWork = AveNetwork.Connect(mEnv.mServerName, mEnv.mPort);
                mNetWork.SendMessage(RequestStr);
                ResponseStr = mNetWork.ReceiveMessage();
                if (mNetWork != null)
                {
                    mNetWork.CloseInternalSocket();
                    mNetWork = null;
                }
            }
            catch
            {
            }
            return ResponseStr;
        }

        /// <summary>
        /// Overload with no site: asks the configured server for the search manager address.
        /// Connect is outside any try, so an unreachable server throws to the caller. Once
        /// connected, the finally block closes the socket even if sending or receiving fails, and
        /// parsing starts only after the socket is closed.
        /// </summary>
        public void GetSearchServerInfo()
        {
            RequestStr = "<Request type=\"100\"><WebPartRequest type=\"2\"></WebPartRequest></Request>";
            mNetWork = AveNetwork.Connect(mEnv.mServerName, mEnv.mPort);
            try
            {
                mNetWork.SendMessage(RequestStr);
                ResponseStr = mNetWork.ReceiveMessage();
            }
            finally
            {
                mNetWork.CloseInternalSocket();
                mNetWork = null;
            }
            //解析Response消息，应该设置的属性
            try
            {
                // Parse errors, such as a reply without ManagerServerInfo, are logged and leave
                // mSearchHostName and mSearchControlport as they were.
                mLog.Log(JallaZa.Normal, "WebPartCom000003", new object[1] { ResponseStr });
                mDoc.LoadXml(ResponseStr);
                XmlNodeList nodelist = mDoc.GetElementsByTagName("ManagerServerInfo");
                mSearchControlport = int.Parse(nodelist[0].Attributes["controlPort"].Value.ToString());
                mSearchHostName = nodelist[0].Attributes["host"].Value.ToString();
            }
            catch (Exception e)
            {
                mLog.Log(JallaZa.Error, "WebPartCom000004", new object[1] { e.ToString() });
            }
        }

        //获取AgentInfo
        public string GetAgentInfo()
        {
            // Sends an AgentInfoRequest naming this host's full name from mEnv. There is no try
            // block, so network failures propagate, and the reply is logged and returned unparsed.
            RequestStr = "<Request type=\"53\" ><AgentInfoRequest hostFullName=\"" + mEnv.mMyFullName + "\"  /></Request>";
            mNetWork = AveNetwork.Connect(mEnv.mServerName, mEnv.mPort);
            mNetWork.SendMessage(RequestStr);
            ResponseStr = mNetWork.ReceiveMessage();
            if (mNetWork != null)
            {
                mNetWork.CloseInternalSocket();
                mNetWork = null;
            }
            mLog.Log(JallaZa.Normal, "WebPartCom000005", new object[1] { ResponseStr });
            return ResponseStr;
        }


        /// <summary>
        /// 处理消息下载、条件搜索、权限、列表response
        /// </summary>
        public string SendMediaMessage(string type, MediaNeed mNeed)
        {
            try
            {
                // A SiteUrl that is not string.Empty first refreshes the media host, ports and
                // logical-drive markup. A null SiteUrl also passes this test and goes out as an
                // empty site attribute. With an empty SiteUrl, the handlers reuse whatever the
                // last GetMediaInfo call stored.
                if (mNeed.SiteUrl != string.Empty)
                    GetMediaInfo(mFarmName, mNeed.SiteUrl);
                // An unlisted type sends nothing further. The method then returns the media lookup
                // reply from above, or the previous reply if no site was given. Each handler
                // catches its own errors, so the catch below mainly sees GetMediaInfo failures.
                switch (type)
                {
                    case "8":
                        ProcessSearchPermission(mNeed);
                        break;
                    case "9":
                        ProcessSearchNode(mNeed);
                        break;
                    case "26":
                        ProcessTreeNodeRequest(mNeed);
                        break;
                    case "49":
                        ProcessFileColumns(mNeed);
                        break;
                }

            }
            catch (Exception e)
            {
                mLog.Log(JallaZa.Error, "WebPartCom000006", new object[3] { type, RequestStr, e.ToString() });
            }
            return ResponseStr;
        }

        /// <summary>
        /// Passes the caller's XML unchanged to the media server's control port. An empty message
        /// sends nothing and leaves the previous reply in ResponseStr.
        /// </summary>
        private string ProcessSearchPermission(MediaNeed mNeed)
        {
            try
            {
                if (mNeed.XmlMessage != "")
                {
                    mNetWork = AveNetwork.Connect(mMediaHostName, mMediaControlport);
                    mNetWork.SendMessage(mNeed.XmlMessage);
                    mLog.Log(JallaZa.Debug, "medianame:" + mMediaHostName + "meidaport:" + mMediaControlport + "permissionxml:" + mNeed.XmlMessage);
                    ResponseStr = mNetWork.ReceiveMessage();
                    mLog.Log(JallaZa.Debug, "ResponseStr:" + ResponseStr);
                    if (mNetWork != null)
                    {
                        mNetWork.CloseInternalSocket();
                        mNetWork = null;
                    }
                }
            }
            catch (Exception e)
            {
                mLog.Log(JallaZa.Error, "searchpermission error:" + e.StackTrace.ToString());
            }
            return ResponseStr;
        }

        /// <summary>
        /// Builds a MediaRequest listing archived nodes to search. It holds one NodeTreeInfo per
        /// ArchiveRestoreSearchList element in the caller's XML, copying fullPath and archiveTime,
        /// and ends with the logical-drive element from the last media lookup.
        /// </summary>
        private void ProcessSearchNode(MediaNeed mNeed)
        {
            try
            {
                // With an empty message mDoc is not reloaded, so the search-list nodes are taken
                // from whatever document an earlier step left there.
                if (mNeed.XmlMessage != "")
                {
                    mDoc.LoadXml(mNeed.XmlMessage);
                }
                XmlElement mediaele = mDoc.CreateElement("MediaRequest");
                mediaele.SetAttribute("type", "9");

                XmlElement treeele = mDoc.CreateElement("ArchiveRestoreSearchNodeTreeRequest");
                treeele.SetAttribute("farmName", mNeed.FarmName);
                treeele.SetAttribute("siteUrl", mNeed.SiteUrl);
                treeele.SetAttribute("archiveType", "108");

                // The loop has to finish before the LoadXml below, because that call replaces the
                // document these nodes belong to. A node missing either attribute throws, and the
                // whole request is abandoned and logged.
                XmlNodeList treelistnodelist = mDoc.GetElementsByTagName("ArchiveRestoreSearchList");
                foreach (XmlNode node in treelistnodelist)
                {
                    XmlElement treenodeinfo = mDoc.CreateElement("NodeTreeInfo");
                    treenodeinfo.SetAttribute("fullPath", node.Attributes["fullPath"].Value);
                    treenodeinfo.SetAttribute("archiveTime", node.Attributes["archiveTime"].Value);

                    treeele.AppendChild(treenodeinfo);
                }

                // Reloading the same XmlDocument instance keeps it as the owner of treeele, so
                // AppendChild can move the loaded root element in without ImportNode. LoadXml only
                // accepts mLogicalDriveInfo if it has a single root element.
                mDoc.LoadXml(mLogicalDriveInfo);
                treeele.AppendChild(mDoc.DocumentElement);

                mediaele.AppendChild(treeele);

                mNetWork = AveNetwork.Connect(mMediaHostName, mMediaControlport);
                mNetWork.SendMessage(mediaele.OuterXml);
                mLog.Log(JallaZa.Debug, "WebPartCom000007", new object[1] { "medianame:" + mMediaHostName + "mediaport:" + mMediaControlport + mediaele.OuterXml });
                ResponseStr = mNetWork.ReceiveMessage();
                mLog.Log(JallaZa.Debug, "WebPartCom000007", new object[1] { "ResponseStr:" + ResponseStr });
                if (mNetWork != null)
                {
                    mNetWork.CloseInternalSocket();
                    mNetWork = null;
                }
            }
            catch (Exception e)
            {
                mLog.Log(JallaZa.Error, "WebPartCom000007", new object[1] { "searchnode error:" + e.StackTrace.ToString() });
            }
        }
        /// <summary>
        /// Requests the file columns for one archived item. The request carries the farm, site and
        /// time plus logical-drive markup supplied by the caller (from mNeed, not the field), and
        /// fullPath is then added through the DOM.
        /// </summary>
        private void ProcessFileColumns(MediaNeed mNeed)
        {
            try
            {
                RequestStr = "<MediaRequest language=\"EN\" type=\"49\"><ArchiveFileListRequest farmName = '" + Attr(mNeed.FarmName) + "' siteUrl=\"" + Attr(mNeed.SiteUrl) + "\" time='" + Attr(mNeed.EndTime) + "'/>" + mNeed.LogicalDriveInfo + "</MediaRequest>";
                mDoc.LoadXml(RequestStr);
                // ChildNodes[0] is the ArchiveFileListRequest element because it is written first
                // in the string. Setting fullPath with SetAttribute lets the DOM escape the URL
                // when the document is serialized.
                XmlElement filecolumnsele = (XmlElement)(mDoc.DocumentElement.ChildNodes[0]);
                filecolumnsele.SetAttribute("fullPath", mNeed.FullUrl);
                mNetWork = AveNetwork.Connect(mMediaHostName, mMediaControlport);
                mNetWork.SendMessage(mDoc.OuterXml);
                mLog.Log(JallaZa.Debug, "medianame:" + mMediaHostName + "meidaport:" + mMediaControlport + "filecolumnsxml:" + mDoc.OuterXml);
                ResponseStr = mNetWork.ReceiveMessage();
                mLog.Log(JallaZa.Debug, "ResponseStr:" + ResponseStr);
                if (mNetWork != null)
                {
                    mNetWork.CloseInternalSocket();
                    mNetWork = null;
                }
            }
            catch (Exception e)
            {
                mLog.Log(JallaZa.Error, "filecolumns error:" + e.StackTrace.ToString());
            }
        }
        /// <summary>
        /// 处理列表，文档库的请求节点
        /// </summary>
        private void ProcessTreeNodeRequest(MediaNeed mNeed)
        {
            try
            {
                // Follows the same pattern as ProcessFileColumns, with paging and time-range
                // attributes. Here the logical-drive markup comes from mLogicalDriveInfo, so this
                // relies on GetMediaInfo having run, either through a site URL passed to
                // SendMediaMessage or an earlier lookup.
                RequestStr = "<MediaRequest language=\"EN\" type=\"26\"><ArchiveTreeNodeListRequest action=\"0\" currentPage='" + Attr(mNeed.CurrentPage) + "' dataType=\"108\" endTime='" +
                    Attr(mNeed.EndTime) + "' siteUrl=\"" + Attr(mNeed.SiteUrl) + "\" startTime='" + Attr(mNeed.StartTime) + "' time='" + Attr(mNeed.Time) + "' farmName = '" + Attr(mNeed.FarmName) + "'/>" + mLogicalDriveInfo + "</MediaRequest>";
                mDoc.LoadXml(RequestStr);
                // The first child is ArchiveTreeNodeListRequest. parentFullUrl is set through the
                // DOM so the URL is escaped on output.
                XmlElement treenodeele = (XmlElement)(mDoc.DocumentElement.ChildNodes[0]);
                treenodeele.SetAttribute("parentFullUrl", mNeed.FullUrl);
                mNetWork = AveNetwork.Connect(mMediaHostName, mMediaControlport);
                mNetWork.SendMessage(mDoc.OuterXml);
                mLog.Log(JallaZa.Debug, "medianame:" + mMediaHostName + "mediaport:" + mMediaControlport + "treenodexml:" + mDoc.OuterXml);
                ResponseStr = mNetWork.ReceiveMessage();
                mLog.Log(JallaZa.Debug, "ResponseStr:" + ResponseStr);
                if (mNetWork != null)
                {
                    mNetWork.CloseInternalSocket();
                    mNetWork = null;
                }
            }
            catch (Exception e)
            {
                mLog.Log(JallaZa.Error, "treenoderequest error:" + e.StackTrace.ToString());
            }
        }

        /// <summary>
        /// Looks up the media server for the site, then sends a stub description to a listener on
        /// the loopback address and returns its reply. GetMediaInfo sits outside the try, so its
        /// failures propagate. Later failures are logged and yield the previous reply.
        /// </summary>
        public string DownLoadFileFromArchServ(string fullPath, string siteUrl)
        {
            GetMediaInfo(mFarmName, siteUrl);
            try
            {
                // The XML is sent behind a fixed text prefix, so the message as a whole is not a
                // well-formed XML document.
                RequestStr = "RalmeNoWebPart:" + ArrangeRequestXml(fullPath, siteUrl);
                mNetWork = AveNetwork.Connect("127.0.0.1", GetListenPort());
                mNetWork.SendMessage(RequestStr);
                // GetListenPort is called a second time here for the log entry, which reads the
                // registry again.
                mLog.Log(JallaZa.Debug, "WebPartCom000009", new object[1] { "port:" + GetListenPort() + "downloadxml:" + RequestStr });
                ResponseStr = mNetWork.ReceiveMessage();
                mLog.Log(JallaZa.Debug, "WebPartCom000008", new object[1] { "ResponseStr:" + ResponseStr });
                if (mNetWork != null)
                {
                    mNetWork.CloseInternalSocket();
                    mNetWork = null;
                }
            }
            catch (Exception e)
            {
                mLog.Log(JallaZa.Error, "WebPartCom000008", new object[1] { "downloadfile error:" + e.StackTrace.ToString() });
            }
            return ResponseStr;
        }

        /// <summary>
        /// Reads the listener port from the ServPort registry value under one of two keys. The key
        /// is chosen by the product event name of a freshly initialized local environment, which
        /// hides the mEnv field.
        /// </summary>
        public int GetListenPort()
        {
            RegistryKey k = null;
            // Fallback port, returned when the key is missing (k is null), the value is absent, or
            // the value is not a DWORD. Each of these throws at the cast and is logged as a
            // warning.
            int listenPort = 10107;
            ServiceEnvironment mEnv = new ServiceEnvironment();
            mEnv.initialize();
            try
            {
                // The comparison is exact and case-sensitive. Any other value, including null,
                // selects the second key.
                if (mEnv.mProductEvent == "Ralmeno")
                    k = Registry.LocalMachine.OpenSubKey(@"SOFTWARE\ralmeno\DocAve5\ArchAudit", false);
                else
                    k = Registry.LocalMachine.OpenSubKey(@"SOFTWARE\ralmeno\DocAve5CE\ArchAudit", false);
                listenPort = (int)k.GetValue("ServPort");
            }
            catch (Exception e)
            {
                mLog.Log(JallaZa.Warning, "WebPartCom000010", new object[1] { e.ToString() });
            }
            finally
            {
                // Closes the key whether or not the read succeeded.
                if (k != null)
                    k.Close();
            }
            return listenPort;
        }
        /// <summary>
        /// Builds a MediaInfo document whose StubInfo child describes the item to download. It
        /// carries the media host and control port, the id of the first LogicalDriveInfo element,
        /// the farm, the site and up to three path parts split at backslashes. Example:
        /// Lib\Folder\Sub\file.doc gives Lib, Folder\Sub and file.doc. Lib\file gives Lib, an empty
        /// middle part and file. A path with no backslash adds no path elements.
        /// </summary>
        private string ArrangeRequestXml(string fullPath, string siteUrl)
        {
            try
            {
                mDoc.LoadXml(mLogicalDriveInfo);
                // The drive id has to be read before RemoveAll clears mDoc for reuse as the new
                // document.
                string logicalDrive = ((XmlElement)mDoc.GetElementsByTagName("LogicalDriveInfo")[0]).GetAttribute("id");
                mDoc.RemoveAll();

                XmlElement re = mDoc.CreateElement("MediaInfo");
                re.SetAttribute("mediaId", mMediaHostName);
                re.SetAttribute("mediaPort", mMediaControlport.ToString());
                XmlElement stub = mDoc.CreateElement("StubInfo");
                stub.SetAttribute("logicalDrive", logicalDrive);
                stub.SetAttribute("farmName", mFarmName);
                stub.SetAttribute("siteUrl", siteUrl);
                stub.SetAttribute("agentHost", string.Empty);
                stub.SetAttribute("planId", string.Empty);
                stub.SetAttribute("jobId", string.Empty);
                if (fullPath.IndexOf('\\') != -1)
                {
                    XmlElement path1 = mDoc.CreateElement("path");
                    path1.InnerText = fullPath.Substring(0, fullPath.IndexOf('\\'));
                    stub.AppendChild(path1);

                    XmlElement path2 = mDoc.CreateElement("path");
                    // The middle length is LastIndexOf minus IndexOf minus one, clamped at zero.
                    // For Lib\Folder\Sub\file.doc that is 14 - 3 - 1 = 10 characters from index 4,
                    // giving Folder\Sub. With a single backslash both indexes match and the length
                    // clamps to 0.
                    path2.InnerText = fullPath.Substring(fullPath.IndexOf('\\') + 1, Math.Max(0, fullPath.LastIndexOf('\\') - fullPath.IndexOf('\\') - 1));
                    stub.AppendChild(path2);

                    XmlElement path3 = mDoc.CreateElement("path");
                    path3.InnerText = fullPath.Substring(fullPath.LastIndexOf('\\') + 1);
                    stub.AppendChild(path3);
                }
                re.AppendChild(stub);
                mDoc.AppendChild(re);
            }
            catch (Exception ex)
            {
                // On failure the return value is whatever mDoc holds at that moment, which may be
                // the loaded drive markup or a partly built stub.
                mLog.Log(JallaZa.Warning, "AW07Columns00181", new object[1] { ex.ToString() });
            }
            return mDoc.OuterXml;
        }

        /// <summary>
        /// Scans the installer product entries for the SharePoint server product name. The
        /// comparison ignores case but includes the trailing space. It returns moss on a match and
        /// wss when no entry matches. Any exception during the scan, such as a subkey with no
        /// ProductName value, also yields moss.
        /// </summary>
        private string GetMossOrWss()
        {
            string productName;
            string mossOrWss;
            try
            {
                RegistryKey HKCR = Registry.ClassesRoot;
                RegistryKey installer = HKCR.OpenSubKey(@"Installer\Products");
                foreach (string subKeyName in installer.GetSubKeyNames())
                {
                    RegistryKey currentKey = installer.OpenSubKey(subKeyName);
                    productName = (string)currentKey.GetValue("ProductName");
                    if (productName.Equals("Microsoft Office SharePoint Server 2007 ", StringComparison.OrdinalIgnoreCase))
                    {
                        mossOrWss = "moss";
                        return mossOrWss;
                    }
                }
                mossOrWss = "wss";
            }
            catch (Exception ex)
            {
                mLog.Log(JallaZa.Warning, "WebPartCom000014", new object[1] { ex.ToString() });
                mossOrWss = "moss";
            }
            return mossOrWss;

        }

        /// <summary>
        /// Asks the configured server whether the license has expired or does not match for the
        /// given agent type and SharePoint version, then maps the reply to ok, mismatch or expired.
        /// </summary>
        public string CheckLicenseExpired(string agentType, string spVersion)
        {
            int resultNumber = 0;
            string returnValue = string.Empty;
            string mossOrWss = GetMossOrWss();
            int spType = 1;
            try
            {
                // Any result other than moss, compared case-insensitively, leaves spType at 1.
                if (mossOrWss.Equals("moss", StringComparison.OrdinalIgnoreCase))
                    spType = 0;

                RequestStr = "<Request type=\"100\"><WebPartRequest type=\"31\"><LicenceExpired spVersion = \"" + Attr(spVersion) + "\" agentType=\"" + Attr(agentType) + "\" spType=\"" + spType + "\"/></WebPartRequest></Request>";
                mNetWork = AveNetwork.Connect(mEnv.mServerName, mEnv.mPort);
                mNetWork.SendMessage(RequestStr);
                mLog.Log(JallaZa.Debug, "servername:" + mEnv.mServerName + "serverport:" + mEnv.mPort + "checklicensexml:" + RequestStr);
                ResponseStr = mNetWork.ReceiveMessage();
                mLog.Log(JallaZa.Debug, "ResponseStr:" + ResponseStr);
            }
            catch (Exception e)
            {
                mLog.Log(JallaZa.Error, "checklicense error:" + e.StackTrace.ToString());
            }
            #region check license response;

            // Parsing sits outside the try, so an empty or malformed reply throws to the caller.
            // The flags are read from the first child of the first child of the root element.
            mDoc.LoadXml(ResponseStr);
            XmlElement licenseExpiredEle = (XmlElement)(mDoc.DocumentElement.ChildNodes[0].ChildNodes[0]);
            if (licenseExpiredEle.HasAttribute("expired"))
                if (Convert.ToBoolean(licenseExpiredEle.GetAttribute("expired")))
                    resultNumber = 2;
            // Mismatch is tested after expired, so when both flags are true the result is 1 and
            // the method returns mismatch. A flag value other than true or false in any letter
            // case makes Convert.ToBoolean throw a FormatException.
            if (licenseExpiredEle.HasAttribute("mismatch"))
                if (Convert.ToBoolean(licenseExpiredEle.GetAttribute("mismatch")))
                    resultNumber = 1;

            switch (resultNumber)
            {
                case 0: returnValue = "ok"; break;
                case 1: returnValue = "mismatch"; break;
                case 2: returnValue = "expired"; break;
                default: returnValue = "ok"; break;
            }
            #endregion
            if (mNetWork != null)
            {
                mNetWork.CloseInternalSocket();
                mNetWork = null;
            }
            return returnValue;
        }

        /// <summary>
        /// Sends a caller-built search message to the address stored by the last
        /// GetSearchServerInfo call. Failures are logged, and the method then returns the previous
        /// reply.
        /// </summary>
        public string SendSearchMessage(string req)
        {
            RequestStr = req;

            try
            {
                mNetWork = AveNetwork.Connect(mSearchHostName, mSearchControlport);
                mNetWork.SendMessage(RequestStr);
                mLog.Log(JallaZa.Debug, "WebPartCom000011", new object[1] { "servername:" + mSearchHostName + "serverport" + mSearchControlport + "searchmessage:" + RequestStr });
                ResponseStr = mNetWork.ReceiveMessage();
                mLog.Log(JallaZa.Debug, "WebPartCom000011", new object[1] { "ResponseStr:" + ResponseStr });

                if (mNetWork != null)
                {
                    mNetWork.CloseInternalSocket();
                    mNetWork = null;
                }
            }
            catch (Exception e)
            {
                mLog.Log(JallaZa.Error, "WebPartCom000011", new object[1] { "search error:" + e.StackTrace.ToString() });
            }
            return ResponseStr;

        }
        /// <summary>
        /// 指按钮搜索，AW解析后通过Coordinator发个AgentA，一个AgentA到多个AgentM.AgentM得到搜索结果汇总传到AW
        /// </summary>
        public string SendSearchMessage(SearchServerNeed sNeed)
        {

            // Without a site URL, the search address is refreshed from the configured server and
            // the request carries no ArchiveSiteInfo. With a site URL, the address left by an
            // earlier lookup is reused and the site is added after the search rule.
            if (sNeed.SiteUrl == null)
            {
                GetSearchServerInfo(); 
                // SearchRule is inserted as raw markup, so it must be well-formed XML that fits
                // inside FullTextSearchRequest. The length is fixed at 20 while the offset comes
                // from the caller.
                RequestStr = "<SearchRequest language=\"CN\" type=\"34\"><FullTextSearchRequest length=\"20\" offset=\"" +
                    Attr(sNeed.Offset) + "\" sessionId=\"" + Attr(sNeed.SessionId) + "\" type=\"1\" archiveType=\"108\" farmName = '"+Attr(sNeed.FarmName)+"'>" +
                    sNeed.SearchRule + "</FullTextSearchRequest></SearchRequest>";
            }
            else
            {
                RequestStr = "<SearchRequest language=\"CN\" type=\"34\"><FullTextSearchRequest length=\"20\" offset=\"" +
                    Attr(sNeed.Offset) + "\" sessionId='" + Attr(sNeed.SessionId) + "' type=\"1\" archiveType=\"108\" farmName = '"+Attr(sNeed.FarmName)+"'>" +
                    sNeed.SearchRule +
                    "<ArchiveSiteInfo name=\"" + Attr(sNeed.SiteUrl) + "\"/></FullTextSearchRequest></SearchRequest>";
            }
            try
            {
                mNetWork = AveNetwork.Connect(mSearchHostName, mSearchControlport);
                mNetWork.SendMessage(RequestStr);
                mLog.Log(JallaZa.Debug, "WebPartCom000001", new object[1] { "servername:" + mSearchHostName + "serverport:" + mSearchControlport + "searchmessagexml:" + RequestStr });
                ResponseStr = mNetWork.ReceiveMessage();

                if (mNetWork != null)
                {
                    mNetWork.CloseInternalSocket();
                    mNetWork = null;
                }
            }
            catch (Exception e)
            {
                mLog.Log(JallaZa.Error, "WebPartCom000001", new object[1] { "search error:" + e.StackTrace.ToString() });
            }
            return ResponseStr;
        }







        /// <summary>
        /// Builds a restore request for one archived item, choosing how deeply
        /// ArchiveRestoreFolderNode elements nest from SharepointType. It then fills in agent,
        /// media and farm details through the DOM and sends the request to the configured server.
        /// </summary>
        public string ProcessSimpleRestore(SNodeRestoreNeed sNeed)
        {
            string sharepointtype = sNeed.SharepointType;
            // Runs outside the try, so a failed media lookup throws to the caller. On success it
            // supplies the media fields and logical-drive markup used further down.
            GetMediaInfo(mFarmName, sNeed.SiteUrl);
            // W nests the item Name under the site. L nests Name under Web. F nests Name under Web
            // and List. Any other type becomes a file node under the list, carrying that type as
            // its type attribute, or under a folder node beneath the list when Folder is
            // non-empty. A null Folder is not equal to string.Empty, so it takes the folder branch
            // with an empty path.
            switch (sharepointtype)
            {
                case "W":
                    // The AgentInfo and MediaServerInfo attributes start empty in the template and
                    // are overwritten after the string is parsed.
                    RequestStr = "<RalmenoCallBack type=\"restore\"><Request language=\"CN\" type=\"97\"><Restore jobId=\" \" version=\"4.0\" startTime='" + Attr(sNeed.StartTime) + "'>" +
                        "<AgentInfo host = '' hostFullName = '' port = '' type = \"0\" />" +
                            "<MediaServerInfo controlPort = '' dataPort = '' host = '' />" +
                             "<ArchiveRestore webpart=\"true\" planType=\"108\" restoreOption='2' description='' spUserName=\"\">" +
                                "<ArchiveRestoreNodeList archiveEndTime = '" + Attr(sNeed.ArchiveEndTime) + "' archiveStartTime = '" + Attr(sNeed.ArchiveStartTime) + "'>" +
                                    "<ArchiveRestoreFolderNode archiveTime='" + Attr(sNeed.ArchiveTime) + "' checkNumber=\"0\" path='" + Attr(sNeed.SiteUrl) + "' property=\"false\" security=\"false\" type=\"E\">" +
                                        "<ArchiveRestoreFolderNode archiveTime = '" + Attr(sNeed.ArchiveTime) + "' checkNumber=\"1\" path='" + Attr(sNeed.Name) + "' property=\"false\" security=\"false\" type=\"W\" />" +
                                     "</ArchiveRestoreFolderNode>" +
                                "</ArchiveRestoreNodeList>" +
                            "</ArchiveRestore>" +
                        "</Restore>" +
                    "</Request></RalmenoCallBack>";
                    break;
                case "L":
                    RequestStr = "<RalmenoCallBack type=\"restore\"><Request language=\"CN\" type=\"97\"><Restore jobId=\" \" version=\"4.0\" startTime='" + Attr(sNeed.StartTime) + "'>" +
                        "<AgentInfo host='' hostFullName='' port='' type=\"0\" />" +
                            "<MediaServerInfo controlPort='' dataPort='' host='' />" +
                            "<ArchiveRestore webpart=\"true\" planType=\"108\" restoreOption=\"2\" description='' spUserName=\"\">" +
                                "<ArchiveRestoreNodeList archiveEndTime='" + Attr(sNeed.ArchiveEndTime) + "' archiveStartTime='" + Attr(sNeed.ArchiveStartTime) + "'>" +
                                    "<ArchiveRestoreFolderNode archiveTime='" + Attr(sNeed.ArchiveTime) + "' checkNumber=\"0\" path='" + Attr(sNeed.SiteUrl) + "' property=\"false\" security=\"false\" type=\"E\">" +
                                        "<ArchiveRestoreFolderNode archiveTime='" + Attr(sNeed.ArchiveTime) + "' checkNumber=\"0\" path='" + Attr(sNeed.Web) + "' property=\"false\" security=\"false\" type=\"W\">" +
                                            "<ArchiveRestoreFolderNode archiveTime='" + Attr(sNeed.ArchiveTime) + "' checkNumber=\"1\" path='" + Attr(sNeed.Name) + "' property=\"false\" security=\"false\" type=\"L\" />" +
                                        "</ArchiveRestoreFolderNode>" +
                                    "</ArchiveRestoreFolderNode>" +
                                "</ArchiveRestoreNodeList>" +
                            "</ArchiveRestore>" +
                        "</Restore>" +
                    "</Request></RalmenoCallBack>";
                    break;
                case "F":
                    RequestStr = "<RalmenoCallBack type=\"restore\"><Request language=\"CN\" type=\"97\"><Restore jobId=\" \" version=\"4.0\" startTime='" + Attr(sNeed.StartTime) + "'>" +
                        "<AgentInfo host='' hostFullName='' port='' type=\"0\" />" +
                            "<MediaServerInfo controlPort='' dataPort='' host='' />" +
                            "<ArchiveRestore webpart=\"true\" planType=\"108\" restoreOption=\"2\" description=\"\" spUserName=\"\">" +
                                "<ArchiveRestoreNodeList archiveEndTime='" + Attr(sNeed.ArchiveEndTime) + "' archiveStartTime='" + Attr(sNeed.ArchiveStartTime) + "'>" +
                                    "<ArchiveRestoreFolderNode archiveTime='" + Attr(sNeed.ArchiveTime) + "' checkNumber=\"0\" path='" + Attr(sNeed.SiteUrl) + "' property=\"false\" security=\"false\" type=\"E\">" +
                                        "<ArchiveRestoreFolderNode archiveTime='" + Attr(sNeed.ArchiveTime) + "' checkNumber=\"0\" path='" + Attr(sNeed.Web) + "' property=\"false\" security=\"false\" type=\"W\">" +
                                            "<ArchiveRestoreFolderNode archiveTime='" + Attr(sNeed.ArchiveTime) + "' checkNumber=\"0\" path='" + Attr(sNeed.List) + "' property=\"false\" security=\"false\" type=\"L\">" +
                                                "<ArchiveRestoreFolderNode archiveTime='" + Attr(sNeed.ArchiveTime) + "' checkNumber=\"1\" path='" + Attr(sNeed.Name) + "' property=\"false\" security=\"false\" type=\"F\" />" +
                                            "</ArchiveRestoreFolderNode>" +
                                        "</ArchiveRestoreFolderNode>" +
                                    "</ArchiveRestoreFolderNode>" +
                                "</ArchiveRestoreNodeList>" +
                            "</ArchiveRestore>" +
                        "</Restore>" +
                    "</Request></RalmenoCallBack>";
                    break;
                default:
                    if (sNeed.Folder == string.Empty)
                    {
                        RequestStr = "<RalmenoCallBack type=\"restore\"><Request language=\"CN\" type=\"97\"><Restore jobId=\" \" version=\"4.0\" startTime='" + Attr(sNeed.StartTime) + "'>" +
                            "<AgentInfo host='' hostFullName='' port='' type=\"0\" /> " +
                                "<MediaServerInfo controlPort='' dataPort='' host='' />" +
                                "<ArchiveRestore webpart=\"true\" planType=\"108\" restoreOption='2' description=''  spUserName=\"\" >" +
                                    "<ArchiveRestoreNodeList archiveEndTime='" + Attr(sNeed.ArchiveEndTime) + "' archiveStartTime='" + Attr(sNeed.ArchiveStartTime) + "'> " +
                                        "<ArchiveRestoreFolderNode archiveTime='" + Attr(sNeed.ArchiveTime) + "' checkNumber=\"0\" path='" + Attr(sNeed.SiteUrl) + "' property=\"false\" security=\"false\" type=\"E\">" +
                                            "<ArchiveRestoreFolderNode archiveTime='" + Attr(sNeed.ArchiveTime) + "' checkNumber=\"0\" path='" + Attr(sNeed.Web) + "' property=\"false\" security=\"false\" type=\"W\">" +
                                                "<ArchiveRestoreFolderNode archiveTime='" + Attr(sNeed.ArchiveTime) + "'  checkNumber=\"3\" path='" + Attr(sNeed.List) + "' property=\"false\" security=\"false\" type=\"L\">" +
                                                    "<ArchiveRestoreFileNode archiveTime='" + Attr(sNeed.ArchiveTime) + "' checked=\"false\" path='" + Attr(sNeed.Path) + "' security=\"false\" type='" + Attr(sNeed.SharepointType) + "'/>" +
                                                 "</ArchiveRestoreFolderNode>" +
                                            "</ArchiveRestoreFolderNode>" +
                                        "</ArchiveRestoreFolderNode>" +
                                    "</ArchiveRestoreNodeList>" +
                                "</ArchiveRestore>" +
                            "</Restore>" +
                        "</Request></RalmenoCallBack>";
                    }
                    else
                    {
                        RequestStr = "<RalmenoCallBack type=\"restore\"><Request language=\"CN\" type=\"97\"><Restore jobId=\" \" version=\"4.0\" startTime='" + Attr(sNeed.StartTime) + "'>" +
                            "<AgentInfo host='' hostFullName='' port='' type=\"0\" /> " +
                                "<MediaServerInfo controlPort='' dataPort='' host='' />" +
                                "<ArchiveRestore webpart=\"true\" planType=\"108\" restoreOption='2' description=''  spUserName=\"\" >" +
                                    "<ArchiveRestoreNodeList archiveEndTime='" + Attr(sNeed.ArchiveEndTime) + "' archiveStartTime='" + Attr(sNeed.ArchiveStartTime) + "'> " +
                                        "<ArchiveRestoreFolderNode archiveTime='" + Attr(sNeed.ArchiveTime) + "' checkNumber=\"0\" path='" + Attr(sNeed.SiteUrl) + "' property=\"false\" security=\"false\" type=\"E\">" +
                                            "<ArchiveRestoreFolderNode archiveTime='" + Attr(sNeed.ArchiveTime) + "' checkNumber=\"0\" path='" + Attr(sNeed.Web) + "' property=\"false\" security=\"false\" type=\"W\">" +
                                                "<ArchiveRestoreFolderNode archiveTime='" + Attr(sNeed.ArchiveTime) + "'  checkNumber=\"0\" path='" + Attr(sNeed.List) + "' property=\"false\" security=\"false\" type=\"L\">" +
                                                   "<ArchiveRestoreFolderNode archiveTime='" + Attr(sNeed.ArchiveTime) + "'  checkNumber=\"3\" path='" + Attr(sNeed.Folder) + "' property=\"false\" security=\"false\" type=\"F\">" +
                                                       "<ArchiveRestoreFileNode archiveTime='" + Attr(sNeed.ArchiveTime) + "' checked=\"false\" path='" + Attr(sNeed.Path) + "' security=\"false\" type='" + Attr(sNeed.SharepointType) + "'/>" +
                                                    "</ArchiveRestoreFolderNode>" + 
                                                 "</ArchiveRestoreFolderNode>" +
                                            "</ArchiveRestoreFolderNode>" +
                                        "</ArchiveRestoreFolderNode>" +
                                    "</ArchiveRestoreNodeList>" +
                                "</ArchiveRestore>" +
                            "</Restore>" +
                        "</Request></RalmenoCallBack>";
                    }
                    break;
            }
            try
            {
                // A malformed template fails here and is logged with nothing sent. Because the
                // connection opens before the edits, the finally block closes it whether a later
                // edit, the send or the receive fails.
                mDoc.LoadXml(RequestStr);
                mNetWork = AveNetwork.Connect(mEnv.mServerName, mEnv.mPort);
                // Path: the root wrapper element, then its first child Request, then that
                // element's first child Restore, then the named child. The port written here is
                // the configured server port from mEnv.
                XmlNode agentinfonode = mDoc.SelectSingleNode("RalmenoCallBack").ChildNodes[0].ChildNodes[0].SelectSingleNode("AgentInfo");
                XmlElement agentele = (XmlElement)agentinfonode;
                agentele.SetAttribute("host", mEnv.mMyName);
                agentele.SetAttribute("hostFullName", mEnv.mMyFullName);
                agentele.SetAttribute("port", mEnv.mPort.ToString());
                // The version attribute is added here and is not part of the template.
                agentele.SetAttribute("version", mEnv.mAgentVersion);

                XmlNode mediainfonode = mDoc.SelectSingleNode("RalmenoCallBack").ChildNodes[0].ChildNodes[0].SelectSingleNode("MediaServerInfo");
                XmlElement mediaele = (XmlElement)mediainfonode;
                // These values come from the GetMediaInfo call at the top of this method.
                mediaele.SetAttribute("controlPort", mMediaControlport.ToString());
                mediaele.SetAttribute("dataPort", mMediaDataPort.ToString());
                mediaele.SetAttribute("host", mMediaHostName);



                XmlNode archonode = mDoc.SelectSingleNode("RalmenoCallBack").ChildNodes[0].ChildNodes[0].SelectSingleNode("ArchiveRestore");
                XmlElement archoele = (XmlElement)archonode;
                // SetAttribute escapes these values on output, whereas the string templates above
                // rely on Attr for escaping.
                archoele.SetAttribute("spUserName", sNeed.SPUserName);
                archoele.SetAttribute("farmName", mFarmName);
                archoele.SetAttribute("site", sNeed.SiteUrl);
                //添加logicalDrrive到authrestore信息中
                XmlDocument logodoc = new XmlDocument();
                logodoc.LoadXml(mLogicalDriveInfo);
                // Only the id of the first LogicalDriveInfo element is kept. A separate
                // XmlDocument is used so that mDoc, which holds the request being built, is not
                // replaced.
                string logicaldrive = ((XmlElement)logodoc.GetElementsByTagName("LogicalDriveInfo")[0]).GetAttribute("id");
                archoele.SetAttribute("logicalDrive", logicaldrive);
                // Only the Request element is sent, so the wrapper root is dropped and the server
                // receives Request as the top-level element.
                XmlNode restorenode = mDoc.SelectSingleNode("RalmenoCallBack").ChildNodes[0];

                RequestStr = restorenode.OuterXml;
                mLog.Log(JallaZa.Normal, "WebPartCom000013", new object[1] { RequestStr });
                mNetWork.SendMessage(RequestStr);
                ResponseStr = mNetWork.ReceiveMessage();
            }
            catch (Exception e)
            {
                mLog.Log(JallaZa.Error, "WebPartCom000012", new object[2] { RequestStr, e.ToString() });
            }
            finally
            {
                if (mNetWork != null)
                {
                    mNetWork.CloseInternalSocket();
                    mNetWork = null;
                }
            }
            // After a failure, this is the reply from an earlier exchange.
            return ResponseStr;
        }
    }
}

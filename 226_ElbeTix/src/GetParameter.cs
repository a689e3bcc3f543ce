/*
 * Reads the agent's install directory and archiver port from the LocalMachine registry, reads and
 * edits the root attributes of Data\VCEnv.cfg under that directory, looks up Windows services by
 * name, and sends framed XML requests to a manager over plain TCP or TLS. Most members start from
 * getpath(), whose registry value is used as a string prefix for file paths. ReadVCEnv fills the
 * shared static doc and SaveVCEnv writes it back, while SetAttribute and RemoveAttribute each
 * load, edit and save the file on their own. The four send methods follow one pattern: build an
 * XML request, put it behind a 16-byte header, try up to three connections, write, optionally read
 * a reply, then close everything. Failures are logged through Form1.myLog and become null, false,
 * empty or default results rather than exceptions.
 */
using Microsoft.Win32;
using System;
using System.IO;
using System.Net.Security;
using System.Net.Sockets;
using System.Security;
using System.Security.Cryptography.X509Certificates;
using System.ServiceProcess;
using System.Text;
using System.Threading;
using System.Xml;

namespace ElbeTix
{
    /// <summary>
    /// Holds static helpers only; the empty constructor keeps no state, and all shared state lives
    /// in the static doc and path fields below.
    /// </summary>
    public class GetParameter
    {
        /// <summary>
        /// Constructor
        /// </summary>
        public GetParameter()
        {

        }
        /// <summary>
        /// ReadVCEnv loads into this document and SaveVCEnv writes from it. The node that ReadVCEnv
        /// returns belongs to it, so edits made through that node are what SaveVCEnv persists.
        /// Being static, it is shared by every caller and every thread.
        /// </summary>
        public static XmlDocument doc = new XmlDocument();
        /// <summary>
        /// Captured once, when the type is first initialized, and null if that registry read
        /// failed. Only the remove-data SendMessageToManager overload uses it; the other members
        /// call getpath() again each time, so they see a later registry change and that overload
        /// does not.
        /// </summary>
        public static string path = getpath();
        /// <summary>
        /// GetService (read on use, so a host without a service manager fails inside the callers' catch)
        /// </summary>
        public static ServiceController[] myServicesArray { get { return ServiceController.GetServices(); } }

        /// <summary>
        /// get NorreZo program path
        /// </summary>
        /// <returns>the path of NorreZo program path</returns>
        public static string getpath()
        {
            // A missing key makes OpenSubKey return null, and a missing value makes GetValue
            // return null, so the next call throws in either case; the catch logs the exception
            // and returns null.
            try
            {
                RegistryKey rk = Registry.LocalMachine;
                RegistryKey dk = rk.OpenSubKey("Software\\ralmeno\\NorreZo5");
                // Callers append names such as "Data\\VCEnv.cfg" directly to this string with no
                // separator, so the stored value needs a trailing backslash. For example, a stored
                // value of C:\App\ makes the config file resolve to C:\App\Data\VCEnv.cfg.
                string path = dk.GetValue("path").ToString();
                return path;
            }
            catch (Exception ex)
            {
                Form1.myLog.Error("getpath() error:" + ex.ToString());
                return null;
            }
        }

        /// <summary>
        /// Read VC config
        /// </summary>
        public static XmlNode ReadVCEnv()
        {
            try
            {
                // The existence check and the load each call getpath() again, so each one reads
                // the registry. A missing file is logged and returns null rather than throwing.
                if (File.Exists(getpath() + "Data\\VCEnv.cfg"))
                {
                    // Load replaces whatever the shared doc held before, so unsaved edits made
                    // through a node returned earlier are discarded.
                    doc.Load(getpath() + "Data\\VCEnv.cfg");
                    XmlNode xnode = doc.DocumentElement;
                    return xnode;
                }
                else
                {
                    Form1.myLog.Error("Can not find VCEnv.cfg");
                    return null;
                }

            }
            catch (Exception ex)
            {
                Form1.myLog.Error("ReadVCEnv() error:" + ex.ToString());
                return null;
            }
        }

        /// <summary>
        /// Save XMLDoc into VCEnv.cfg
        /// </summary>
        public static void SaveVCEnv()
        {
            try
            {
                // Writes the shared doc as it currently stands, so ReadVCEnv must run first to
                // give it content. If SetAttribute or RemoveAttribute changed the file after the
                // shared doc was loaded, this save overwrites those changes.
                doc.Save(getpath() + "Data\\VCEnv.cfg");
            }
            catch (Exception ex)
            {
                Form1.myLog.Error("SaveVCEnv() error:" + ex.ToString());
            }
        }

        /// <summary>
        /// Set attribute 
        /// </summary>
        /// <param name="Attribute">attribute</param>
        /// <param name="value">new value</param> 
        public static void SetAttribute(string Attribute, string value)
        {
            try
            {
                string FileName = getpath() + "Data\\VCEnv.cfg";
                // Uses a private XmlDocument loaded fresh from disk, so the shared doc is neither
                // read nor changed, and the file is rewritten on every call.
                XmlDocument myDoc = new XmlDocument();
                XmlElement element = null;
                // When the file is missing, element stays null, so the HasAttribute call below
                // throws. The catch logs it and no file is created.
                if (File.Exists(FileName))
                {
                    myDoc.Load(FileName);
                    element = myDoc.DocumentElement;
                }
                else
                {
                    Form1.myLog.Error("Can not find VCEnv.cfg");
                }
                // Both branches call SetAttribute, which adds the attribute when it is absent and
                // overwrites it when present. After a successful call the root holds value under
                // that name either way.
                if (!element.HasAttribute(Attribute))
                {
                    element.SetAttribute(Attribute, value);
                }
                else
                {
                    element.SetAttribute(Attribute, value);
                }
                // Save writes the whole document back, so any other change made to the file since
                // the Load above is lost.
                myDoc.Save(FileName);
            }
            catch (Exception ex)
            {
                Form1.myLog.Error("SetAttribute() error: " + ex.ToString());
            }

        }

        /// <summary>
        /// Remove the child node
        /// </summary>
        /// <param name="Attribute">Attribute</param>
        public static void RemoveAttribute(string Attribute)
        {
            try
            {
                string FileName = getpath() + "Data\\VCEnv.cfg";
                // Follows the same load, edit and save pattern as SetAttribute on a private
                // document, so the shared doc is bypassed.
                XmlDocument myDoc = new XmlDocument();
                XmlElement element = null;
                if (File.Exists(FileName))
                {
                    myDoc.Load(FileName);
                    element = myDoc.DocumentElement;
                }
                else
                {
                    Form1.myLog.Error("Can not find VCEnv.cfg");
                }
                // When the attribute is absent, nothing is removed, but the file is still saved
                // unchanged.
                if (element.HasAttribute(Attribute))
                {
                    element.RemoveAttribute(Attribute);
                }
                myDoc.Save(FileName);
            }
            catch (Exception ex)
            {
                Form1.myLog.Error("RemoveAttribute() error: " + ex.ToString());
            }
        }

        /// <summary>
        /// Get ServiceController by service's name
        /// </summary>
        /// <param name="service">Service's name</param>
        /// <returns>ServiceController</returns>
        public static ServiceController getservice(string service)
        {
            try
            {
                // Each access to myServicesArray queries the service manager afresh, so the scan
                // also sees services installed since the previous call.
                foreach (ServiceController sc in myServicesArray)
                {
                    // The match is exact and case-sensitive on ServiceName, not on the display
                    // name. The first match is returned; with no match the method returns null.
                    if (sc.ServiceName == service)
                    {
                        return sc;
                    }
                }
                return null;
            }
            catch (Exception ex)
            {
                // A failure to list services is logged and returns null, the same result as "not
                // found", so a caller cannot tell the two cases apart.
                Form1.myLog.Error("getservice() error:" + ex.ToString());
                return null;
            }
        }

        /// <summary>
        /// Determine whether the service has been install
        /// </summary>
        /// <param name="service">serive's name</param>
        /// <returns>has been install or not</returns>
        public static bool IsInstalled(string service)
        {
            try
            {
                // Runs the same scan as getservice but only reports whether a match exists. Any
                // exception while listing services returns false.
                foreach (ServiceController sc in myServicesArray)
                {
                    if (sc.ServiceName == service)
                    {
                        return true;
                    }
                }
                return false;
            }
            catch (Exception ex)
            {
                Form1.myLog.Error("IsInstalled() error:" + ex.ToString());
                return false;
            }
        }

        /// <summary>
        /// get archiver port
        /// </summary>
        public static string GetArchiverPort()
        {
            // This default is returned whenever the key or its ServPort value cannot be read. On
            // success the registry value is returned as a string, with no check that it is
            // numeric.
            string manPort = "10107";
            try
            {
                RegistryKey rk = Registry.LocalMachine;
                RegistryKey dk = rk.OpenSubKey("Software\\ralmeno\\NorreZo5\\ArchAudit");
                manPort = dk.GetValue("ServPort").ToString();
                dk.Close();
                rk.Close();
            }
            catch (Exception ex)
            {
                Form1.myLog.Error("GetArchiverPort() error:" + ex.ToString());
            }
            return manPort;
        }

        /// <summary>
        /// Returns the Location value from the Web Server Extensions key: the 14.0 key when
        /// Form1.FlagSP10 is set, otherwise the 12.0 key. A missing key returns null; a missing
        /// Location value throws into the catch and also returns null.
        /// </summary>
        public static string GetWebSitePhysicalPath()
        {
            RegistryKey LM = null;
            try
            {
                LM = Registry.LocalMachine;
                RegistryKey dk = null;
                if (Form1.FlagSP10)
                {
                    dk = LM.OpenSubKey("Software\\Microsoft\\Shared Tools\\Web Server Extensions\\14.0");
                }
                else
                {
                    dk = LM.OpenSubKey("Software\\Microsoft\\Shared Tools\\Web Server Extensions\\12.0");
                }

                if (dk != null)
                {
                    return dk.GetValue("Location").ToString();
                }
                else
                {
                    return null;
                }
            }
            catch (Exception ex)
            {
                Form1.myLog.Error("GetWebSitePhysicalPath() error:" + ex.ToString());
                return null;
            }
            finally
            {
                // The finally block closes the LocalMachine root on every path, including both
                // returns.
                if (LM != null)
                {
                    LM.Close();
                }

            }
        }

        /// <summary>
        ///  Send a message about agent information to manager
        ///  and then manager will modify the config about agent
        /// </summary>
        /// <param name="ServerName">server IP address</param>
        /// <param name="ServerPort">server port</param>
        /// <param name="hostname">host name</param>
        /// <param name="fullhostname">full host name</param>
        /// <param name="clientport">agent's port</param>
        /// <param name="type">agent's type</param>
        public static bool SendMossMessageToManager(int spType, string type2010,string ServerName, string ServerPort, string hostname,
            string fullhostname, string clientport, string type, string domain, string pwd, string user, string ssltype, EvtaBex mylog)
        {
            // Returns false only when a reply contains the type-mismatch text. Connection, write
            // and read failures all leave the result true, so true means no mismatch was reported,
            // not that the send succeeded.
            var isVersion = true;
            // This fallback is sent when data\version.txt is missing or cannot be read; when the
            // file exists, only its first line is used.
            string version = "1.0.0.0";
            if (File.Exists(getpath() + @"data\version.txt"))
            {
                StreamReader sr = null;
                try
                {
                    sr = new StreamReader(getpath() + @"data\version.txt", Encoding.UTF8);
                    version = sr.ReadLine();
                }
                catch (Exception ex)
                {
                    Form1.myLog.Error("Get version error:" + ex);
                }
                finally
                {
                    if (sr != null)
                    {
                        sr.Close();
                    }
                }
            }
            else
            {
                Form1.myLog.Warn("Can not find version.txt");
            }
            // Every string argument goes through SecurityElement.Escape, so characters such as <
            // or " in a host name cannot break the attribute syntax. spType is an int and the CPU
            // values come from getagentsysteminfo, so they are inserted unescaped. pwd and user
            // are sent as attribute values of this same request.
            string message = "<Request type=\"0\" ><AgentInfo agentName=\"" + SecurityElement.Escape(hostname) + "\" agentAddress=\"" + SecurityElement.Escape(fullhostname) + "\" version=\"" + SecurityElement.Escape(version) + "\" port=\"" + SecurityElement.Escape(clientport) + "\" type=\"" + SecurityElement.Escape(type) + "\" default=\"false\" defLogin=\"true\" cpus=\""
                + getagentsysteminfo.getcupnum().ToString() + "\" logLevel=\"2\" properties=\"\" domain=\"" + SecurityElement.Escape(domain) + "\" password=\"" + SecurityElement.Escape(pwd) + "\" windowsCpuHz=\"" + getagentsysteminfo.GetCPUFrequency().ToString() + "\" user=\"" + SecurityElement.Escape(user) + "\" update=\"true\" spVersion=\"" + spType + "\" agentType2010=\"" + SecurityElement.Escape(type2010) + "\" /></Request>";

            // ExtraInfo is XML, but it is not nested as an element; it becomes the text of an
            // extraInfo attribute on AgentInfo.
            var extraInfo = "<ExtraInfo serverNameInFarm=\"\" farmId=\"\" productInfo=\"NorreZo\" WSSOrMOSS=\"" + AveAgentCheck.GetMossOrWss().ToString() + "\" ></ExtraInfo >";
            var document = new XmlDocument();  //XML文档对象
            // Parsing the built string also checks it: malformed markup throws here, before any
            // connection is opened, and this method does not catch that exception.
            document.LoadXml(message);
            var node = document.GetElementsByTagName("AgentInfo")[0];
            var attr = document.CreateAttribute("extraInfo");
            node.Attributes.Append(attr);
            // Assigning the value through the DOM makes OuterXml escape the markup, so <ExtraInfo
            // becomes &lt;ExtraInfo inside the attribute and the request stays well formed.
            node.Attributes["extraInfo"].Value = extraInfo;
            message = document.DocumentElement.OuterXml;
            // Allows up to three attempts. count drops at the top of each pass; a connect failure
            // sleeps 1 s and retries, an empty reply sleeps 2 s and retries, and a non-empty reply
            // sets count to -1. Example: two failed connects leave count at 1, the third connect
            // succeeds, the reply sets -1, and break exits.
            int count = 3;
            // needReceive is never changed here, so a reply is always awaited.
            bool needReceive = true;
            while (count > 0)
            {
                count--;
                try
                {
                    SslStream ssl = null;
                    NetworkStream stream = null;
                    TcpClient tcpc = null;
                    // Chooses the transport from ssltype: TLS built from the .pfx file under data,
                    // TLS checked against server.cer under data, or plain TCP. Any other value
                    // leaves both ssl and stream null, so the write and read below throw into
                    // their own catches and the pass ends at break.
                    if (ssltype == "NorreZoSSL")
                    {
                        ssl = SocketUtil.GetNorreZoSSL(ServerName, int.Parse(ServerPort), getpath() + "/data/norrezo.pfx", "<pfx-password>");
                        // Timeouts are in milliseconds: 15 s to wait for a reply and 30 s to send.
                        ssl.ReadTimeout = 15000;
                        ssl.WriteTimeout = 30000;
                    }
                    else if (ssltype == "UserSSL")
                    {
                        ssl = SocketUtil.GetUserSSL(ServerName, int.Parse(ServerPort), getpath() + "/data/server.cer");
                        ssl.ReadTimeout = 15000;
                        ssl.WriteTimeout = 30000;
                    }
                    else if (ssltype == "NorreZo")
                    {
                        tcpc = new TcpClient(ServerName, int.Parse(ServerPort));
                        tcpc.ReceiveTimeout = 15000;
                        tcpc.SendTimeout = 30000;
                        stream = tcpc.GetStream();
                    }


                    // The frame is a 16-byte header followed by the UTF-8 payload from offset 16.
                    // The buffer is a fixed 1024 bytes and the whole buffer is written, so zero
                    // bytes follow the payload up to that size.
                    byte[] byData = new byte[1024];
                    byData[0] = 0x50;
                    byData[1] = 0x00;
                    // GetBytes returns the number of bytes it wrote, and that payload length is
                    // what header bytes 4 to 7 are built from below.
                    int len = System.Text.Encoding.UTF8.GetBytes(message, 0, message.Length, byData, 16);
                    byData[4] = (byte)((len >> 24) & 0xff);
                    byData[5] = (byte)((len >> 26) & 0xff);
                    byData[6] = (byte)((len >> 8) & 0xff);
                    byData[7] = (byte)(len & 0xff);
                    try
                    {
                        mylog.Info("Begin to write to server");
                        if (ssltype == "NorreZo")
                        {
                            // Write failures are only logged; the read below still runs on the
                            // same connection.
                            stream.Write(byData, 0, byData.Length);
                        }
                        else
                        {
                            ssl.Write(byData, 0, byData.Length);
                        }
                        mylog.Info("Write to server is finished");
                    }
                    catch (Exception ex)
                    {
                        mylog.Error("Error try to write to server ", ex);
                    }
                    if (needReceive)
                    {
                        try
                        {
                            mylog.Info("Begin to read server");
                            int readcount = 0;
                            if (ssltype == "NorreZo")
                            {
                                // The reply overwrites the request buffer. A second read replaces
                                // the first when the first returned fewer than 30 bytes, and it
                                // writes from offset 0 again, so only the second chunk is kept.
                                readcount = stream.Read(byData, 0, byData.Length);

                                if (readcount < 30)//如果得到的小于30，再读一次
                                {
                                    readcount = stream.Read(byData, 0, byData.Length);
                                }
                            }
                            else
                            {
                                readcount = ssl.Read(byData, 0, byData.Length);
                                if (readcount < 30)
                                {
                                    readcount = ssl.Read(byData, 0, byData.Length);
                                }
                            }

                            // Decoding starts at offset 16 to skip the reply header and takes
                            // readcount bytes from there.
                            string result = Encoding.UTF8.GetString(byData, 16, readcount);
                            // A reply that contains the mismatch text turns the result false;
                            // otherwise the pass is handled as a normal reply.
                            if (result.IndexOf("The agent and the manager type do not match") > 0)
                            {
                                isVersion = false;
                            }
                            // An empty read means the server closed without answering. The
                            // connection is closed here, and the continue skips the cleanup below
                            // and moves to the next attempt.
                            if (readcount == 0)
                            {
                                if (count == 0)
                                {
                                    if (stream != null)
                                    {
                                        stream.Close();
                                    }
                                }

                                if (tcpc != null)
                                {
                                    tcpc.Close();
                                }

                                if (ssl != null)
                                {
                                    ssl.Close();
                                }
                                System.Threading.Thread.Sleep(2000);
                                continue;
                            }
                            // Setting count to -1 marks success, so the while condition fails even
                            // if execution loops back.
                            count = -1;
                            mylog.Info("Server information:" + result);
                        }
                        catch (Exception ex)
                        {
                            // A read failure is logged and then falls through to cleanup and
                            // break, so it does not start another attempt.
                            mylog.Error("Error:try to read server ", ex);
                        }
                    }
                    if (stream != null)
                    {
                        stream.Close();
                    }
                    if (tcpc != null)
                    {
                        tcpc.Close();
                    }
                    if (ssl != null)
                    {
                        ssl.Close();
                    }
                }
                catch (Exception ex)
                {
                    // Reached when connecting or stream setup throws, for example when ServerPort
                    // fails int.Parse or the host cannot be reached. The count in the log is the
                    // number of attempts left.
                    mylog.Error("Error:try to connect server :" + count + " times", ex);
                    System.Threading.Thread.Sleep(1000);
                    continue;
                }
                // Any pass that reaches this point without a continue ends the loop, whether or
                // not a reply arrived.
                break;
            }
            return isVersion;
        }

        /// <summary>
        ///  Send a message about agent information to manager
        ///  and then manager will modify the config about agent
        /// </summary>
        /// <param name="ServerName">server IP address</param>
        /// <param name="ServerPort">server port</param>
        /// <param name="hostname">host name</param>
        /// <param name="fullhostname">full host name</param>
        /// <param name="clientport">agent's port</param>
        /// <param name="type">agent's type</param>
        public static void SendMessageToManager(int spType, string type2010, string ServerName, string ServerPort, string hostname,
            string fullhostname, string clientport, string type, string domain, string pwd, string user, string ssltype,
            string isWebService, string WebServiceURL, string Host, string Domain, string UserName, string Password,
            string eDisisWebService, string eDisWebServiceURL, string eDisHost, string eDisDomain, string eDisUserName, string eDisPassword, EvtaBex mylog
            )
        {
            // Sends the full agent registration, including the web service and eDiscovery
            // settings, and returns nothing. The reply is only logged, so callers never see its
            // content.
            string version = "1.0.0.0";
            if (File.Exists(getpath() + @"data\version.txt"))
            {
                StreamReader sr = null;
                try
                {
                    sr = new StreamReader(getpath() + @"data\version.txt", Encoding.UTF8);
                    version = sr.ReadLine();
                }
                catch (Exception ex)
                {
                    Form1.myLog.Error("Get version error:" + ex);
                }
                finally
                {
                    if (sr != null)
                    {
                        sr.Close();
                    }
                }
            }
            else
            {
                Form1.myLog.Warn("Can not find version.txt");

            }

            // Uses the same escaping rule as the other registration request: every string argument
            // goes through SecurityElement.Escape, while spType and the CPU values do not. The
            // host, domain, user name and password for both the web service and the eDiscovery web
            // service are sent as attribute values.
            string message = "<Request type=\"0\" ><AgentInfo agentName=\"" + SecurityElement.Escape(hostname) + "\" agentAddress=\"" + SecurityElement.Escape(fullhostname) + "\" version=\"" + SecurityElement.Escape(version) + "\" port=\"" + SecurityElement.Escape(clientport) + "\" type=\"" + SecurityElement.Escape(type) + "\" default=\"false\" defLogin=\"true\" cpus=\"" +
                getagentsysteminfo.getcupnum().ToString() + "\" logLevel=\"2\" properties=\"\" windowsCpuHz=\"" + getagentsysteminfo.GetCPUFrequency().ToString() + "\" update=\"true\" webServicePassword=\"" + SecurityElement.Escape(Password) + "\" webServiceUserName=\"" + SecurityElement.Escape(UserName) + "\" webServiceDomain=\"" + SecurityElement.Escape(Domain) + "\" webServiceHost=\"" + SecurityElement.Escape(Host) + "\" webServiceURL=\"" +
                SecurityElement.Escape(WebServiceURL) + "\" isUseWebService=\"" + SecurityElement.Escape(isWebService) + "\" spVersion=\"" + spType + "\" agentType2010=\"" + SecurityElement.Escape(type2010) + "\" isUseEDiscoveryWebService=\"" + SecurityElement.Escape(eDisisWebService)
                + "\" eDiscoveryWebServiceURL=\"" + SecurityElement.Escape(eDisWebServiceURL) + "\" eDiscoveryWebServiceHost=\"" + SecurityElement.Escape(eDisHost) + "\" eDiscoveryWebServiceDomain=\"" + SecurityElement.Escape(eDisDomain) + "\" eDiscoveryWebServiceUserName=\"" + SecurityElement.Escape(eDisUserName) + "\" eDiscoveryWebServicePassword=\"" + SecurityElement.Escape(eDisPassword) + "\" /></Request>";
            // Unlike the other registration request, ExtraInfo here has no serverNameInFarm or
            // farmId attributes.
            var extraInfo = "<ExtraInfo productInfo=\"NorreZo\" WSSOrMOSS=\"" + AveAgentCheck.GetMossOrWss().ToString() + "\"></ExtraInfo >";
            var document = new XmlDocument();  //XML文档对象
            document.LoadXml(message);
            var node = document.GetElementsByTagName("AgentInfo")[0];
            var attr = document.CreateAttribute("extraInfo");
            node.Attributes.Append(attr);
            // As in the other registration method, the DOM assignment escapes the ExtraInfo markup
            // inside the attribute value.
            node.Attributes["extraInfo"].Value = extraInfo;
            message = document.DocumentElement.OuterXml;
            // Runs the same three-attempt loop as SendMossMessageToManager: count becomes -1 on a
            // non-empty reply, an empty reply waits 2 s, and a connect exception waits 1 s.
            int count = 3;
            bool needReceive = true;
            while (count > 0)
            {
                count--;
                try
                {
                    SslStream ssl = null;
                    NetworkStream stream = null;
                    TcpClient tcpc = null;
                    if (ssltype == "NorreZoSSL")
                    {
                        ssl = SocketUtil.GetNorreZoSSL(ServerName, int.Parse(ServerPort), getpath() + "/data/norrezo.pfx", "<pfx-password>");
                        ssl.ReadTimeout = 15000;
                        ssl.WriteTimeout = 30000;
                    }
                    else if (ssltype == "UserSSL")
                    {
                        ssl = SocketUtil.GetUserSSL(ServerName, int.Parse(ServerPort), getpath() + "/data/server.cer");
                        ssl.ReadTimeout = 15000;
                        ssl.WriteTimeout = 30000;
                    }
                    else if (ssltype == "NorreZo")
                    {
                        tcpc = new TcpClient(ServerName, int.Parse(ServerPort));
                        tcpc.ReceiveTimeout = 15000;
                        tcpc.SendTimeout = 30000;
                        stream = tcpc.GetStream();
                    }


                    // The buffer is sized to the exact frame, 16 header bytes plus the UTF-8 byte
                    // count of the message, so nothing extra is sent. Example: a 200-byte payload
                    // gives a 216-byte buffer and len 200, so bytes 4 to 6 are 0 and byte 7 is
                    // 200.
                    byte[] byData = new byte[16 + Encoding.UTF8.GetByteCount(message)];
                    byData[0] = 0x50;
                    byData[1] = 0x00;
                    int len = byData.Length - 16;
                    byData[4] = (byte)((len >> 24) & 0xff);
                    byData[5] = (byte)((len >> 26) & 0xff);
                    byData[6] = (byte)((len >> 8) & 0xff);
                    byData[7] = (byte)(len & 0xff);
                    // The payload is copied after the header is filled in; the two regions do not
                    // overlap, so the order is harmless.
                    System.Text.Encoding.UTF8.GetBytes(message, 0, message.Length, byData, 16);
                    try
                    {
                        // Log texts come from Form1.log resource strings, looked up by key for
                        // Form1.culture.
                        Form1.myLog.Info(Form1.log.GetString("L0035", Form1.culture));
                        if (ssltype == "NorreZo")
                        {
                            stream.Write(byData, 0, byData.Length);
                        }
                        else
                        {
                            ssl.Write(byData, 0, byData.Length);
                        }
                        Form1.myLog.Info(Form1.log.GetString("L0036", Form1.culture));
                    }
                    catch (Exception ex)
                    {
                        Form1.myLog.Error(Form1.log.GetString("L0037", Form1.culture), ex);
                    }
                    if (needReceive)
                    {
                        try
                        {
                            Form1.myLog.Info(Form1.log.GetString("L0038", Form1.culture));
                            int readcount = 0;
                            if (ssltype == "NorreZo")
                            {
                                // The reply is read into the request buffer, so at most that
                                // buffer's length arrives, in one read with no second attempt.
                                readcount = stream.Read(byData, 0, byData.Length);
                            }
                            else
                            {
                                readcount = ssl.Read(byData, 0, byData.Length);
                            }

                            // Decoding starts at offset 0 here, so the logged text includes the 16
                            // header bytes.
                            string result = Encoding.UTF8.GetString(byData, 0, readcount);
                            // On an empty read the method closes the connection, waits 2 s and
                            // continues to the next attempt, bypassing the cleanup below.
                            if (readcount == 0)
                            {
                                if (count == 0)
                                {
                                    if (stream != null)
                                    {
                                        stream.Close();
                                    }
                                }

                                if (tcpc != null)
                                {
                                    tcpc.Close();
                                }

                                if (ssl != null)
                                {
                                    ssl.Close();
                                }
                                System.Threading.Thread.Sleep(2000);
                                continue;
                            }
                            count = -1;
                            Form1.myLog.Info(Form1.log.GetString("L0039", Form1.culture) + result);
                        }
                        catch (Exception ex)
                        {
                            // A read failure is logged and the loop ends after cleanup, without a
                            // retry.
                            Form1.myLog.Error(Form1.log.GetString("L0040", Form1.culture), ex);
                        }
                    }
                    if (stream != null)
                    {
                        stream.Close();
                    }
                    if (tcpc != null)
                    {
                        tcpc.Close();
                    }
                    if (ssl != null)
                    {
                        ssl.Close();
                    }
                }
                catch (Exception ex)
                {
                    // A failure while connecting retries after 1 s; the count in the message is
                    // the number of attempts remaining.
                    Form1.myLog.Error(Form1.log.GetString("L0041", Form1.culture) + count + Form1.log.GetString("L0042", Form1.culture), ex);
                    System.Threading.Thread.Sleep(1000);
                    continue;
                }
                break;
            }
        }

        public static void SendMessageToManager(string ServerName, string ServerPort, string hostname,
            string fullhostname, string clientport, string type, string ssltype, string IsRemove, EvtaBex mylog)
        {
            // Sends a type 68 request carrying IsRemoveData and does not wait for a reply; the
            // connection is closed right after the write.
            string version = "1.0.0.0";
            if (File.Exists(getpath() + @"data\version.txt"))
            {
                StreamReader sr = null;
                try
                {
                    sr = new StreamReader(getpath() + @"data\version.txt", Encoding.UTF8);
                    version = sr.ReadLine();
                }
                catch (Exception ex)
                {
                    Form1.myLog.Error("Get version error:" + ex);
                }
                finally
                {
                    if (sr != null)
                    {
                        sr.Close();
                    }
                }
            }
            else
            {
                Form1.myLog.Warn("Can not find version.txt");

            }

            // The request carries only the agent identity fields and IsRemove, each escaped; no
            // ExtraInfo is attached.
            string message = "<Request type=\"68\" ><AgentInfo agentName=\"" + SecurityElement.Escape(hostname) + "\" agentAddress=\"" + SecurityElement.Escape(fullhostname) + "\" version=\"" + SecurityElement.Escape(version) + "\" port=\""
                + SecurityElement.Escape(clientport) + "\" type=\"" + SecurityElement.Escape(type) + "\" IsRemoveData=\"" + SecurityElement.Escape(IsRemove) + "\" /></Request>";
            // A retry happens only when connecting throws. A write failure is caught inside, and
            // the pass still reaches break, so the request is not resent.
            int count = 3;
            while (count > 0)
            {
                count--;
                try
                {
                    SslStream ssl = null;
                    NetworkStream stream = null;
                    TcpClient tcpc = null;
                    if (ssltype == "NorreZoSSL")
                    {
                        // This overload builds the certificate paths from the static path field
                        // captured at startup instead of calling getpath().
                        ssl = SocketUtil.GetNorreZoSSL(ServerName, int.Parse(ServerPort), path + "/data/norrezo.pfx", "<pfx-password>");
                        ssl.ReadTimeout = 15000;
                        ssl.WriteTimeout = 30000;
                    }
                    else if (ssltype == "UserSSL")
                    {
                        ssl = SocketUtil.GetUserSSL(ServerName, int.Parse(ServerPort), path + "/data/server.cer");
                        ssl.ReadTimeout = 15000;
                        ssl.WriteTimeout = 30000;
                    }
                    else if (ssltype == "NorreZo")
                    {
                        tcpc = new TcpClient(ServerName, int.Parse(ServerPort));
                        tcpc.ReceiveTimeout = 15000;
                        tcpc.SendTimeout = 30000;
                        stream = tcpc.GetStream();
                    }


                    // The header is built the same way as in the registration overload: the buffer
                    // is 16 plus the payload byte count, and len is that payload byte count.
                    byte[] byData = new byte[16 + Encoding.UTF8.GetByteCount(message)];
                    byData[0] = 0x50;
                    byData[1] = 0x00;
                    int len = byData.Length - 16;
                    byData[4] = (byte)((len >> 24) & 0xff);
                    byData[5] = (byte)((len >> 26) & 0xff);
                    byData[6] = (byte)((len >> 8) & 0xff);
                    byData[7] = (byte)(len & 0xff);
                    System.Text.Encoding.UTF8.GetBytes(message, 0, message.Length, byData, 16);
                    try
                    {
                        Form1.myLog.Info(Form1.log.GetString("L0066", Form1.culture));
                        if (ssltype == "NorreZo")
                        {
                            stream.Write(byData, 0, byData.Length);
                        }
                        else
                        {
                            ssl.Write(byData, 0, byData.Length);
                        }
                        Form1.myLog.Info(Form1.log.GetString("L0067", Form1.culture));
                    }
                    catch (Exception ex)
                    {
                        Form1.myLog.Error(Form1.log.GetString("L0068", Form1.culture), ex);
                    }
                    // Cleanup runs on every pass that gets past connecting; there is no read
                    // between the write and the close.
                    if (stream != null)
                    {
                        stream.Close();
                    }
                    if (tcpc != null)
                    {
                        tcpc.Close();
                    }
                    if (ssl != null)
                    {
                        ssl.Close();
                    }
                }
                catch (Exception ex)
                {
                    Form1.myLog.Error(Form1.log.GetString("L0069", Form1.culture) + count + "times", ex);
                    System.Threading.Thread.Sleep(1000);
                    continue;
                }
                break;
            }
        }

        /// <summary>
        /// 发送消息请求Manager重启代理服务
        /// </summary>
        /// <param name="ServerName">服务器IP地址</param>
        /// <param name="ServerPort">服务器Port</param>
        /// <param name="hostname">静态配置的主机名</param>
        /// <param name="fullhostname">动态配置的主机名</param>
        /// <param name="clientport07">客户端代理服务的端口</param>
        /// <returns>正在运行的job个数</returns>
        public static string SendMessageToManager(string ServerName, string ServerPort, string hostname,
            string fullhostname, string clientport07, string ssltype, EvtaBex mylog)
        {
            // Stays empty unless a reply is parsed and its first child has a runningJobCount
            // attribute, so every failure reaches callers as an empty string.
            string runningJobCount = String.Empty;
            // If anything in the version read throws outside its own inner catch, the outer catch
            // returns the empty count before any connection is made.
            try
            {
                string version = "1.0.0.0";
                if (File.Exists(getpath() + @"data\version.txt"))
                {
                    StreamReader sr = null;
                    try
                    {
                        sr = new StreamReader(getpath() + @"data\version.txt", Encoding.UTF8);
                        version = sr.ReadLine();
                    }
                    catch (Exception ex)
                    {
                        Form1.myLog.Error("Get version error:" + ex);
                    }
                    finally
                    {
                        if (sr != null)
                        {
                            sr.Close();
                        }
                    }
                }
                else
                {
                    Form1.myLog.Warn("Can not find version.txt");

                }
            }
            catch { return runningJobCount; }
            //组xml发送指令
            XmlDocument resDoc = new XmlDocument();
            XmlNode resNode = null;
            // Request type 210 identifies the agent only through agentHostId, which is hostname
            // escaped; fullhostname and clientport07 are not included in it.
            String strBuff = "<Request type=\"210\" ><RestartServiceByConfigTool serviceType=\"1\" agentHostId=\"" + SecurityElement.Escape(hostname) + "\"/></Request>";
            // The whole request is logged before it is sent.
            Form1.myLog.Info(strBuff);
            int count = 3;
            // needReceive is never changed here, so a reply is always awaited.
            bool needReceive = true;
            while (count > 0)
            {
                count--;
                try
                {
                    SslStream ssl = null;
                    NetworkStream stream = null;
                    TcpClient tcpc = null;
                    if (ssltype == "NorreZoSSL")
                    {
                        ssl = SocketUtil.GetNorreZoSSL(ServerName, int.Parse(ServerPort), getpath() + "/data/norrezo.pfx", "<pfx-password>");
                        ssl.ReadTimeout = 15000;
                        ssl.WriteTimeout = 30000;
                    }
                    else if (ssltype == "UserSSL")
                    {
                        ssl = SocketUtil.GetUserSSL(ServerName, int.Parse(ServerPort), getpath() + "/data/server.cer");
                        ssl.ReadTimeout = 15000;
                        ssl.WriteTimeout = 30000;
                    }
                    else if (ssltype == "NorreZo")
                    {
                        tcpc = new TcpClient(ServerName, int.Parse(ServerPort));
                        tcpc.ReceiveTimeout = 15000;
                        tcpc.SendTimeout = 30000;
                        stream = tcpc.GetStream();
                    }


                    // The request frame is 16 header bytes plus the payload, and len is taken from
                    // strBuff.Length. Header bytes 4 to 7 hold len big-endian; for example, a
                    // 300-character request gives 0, 0, 1, 44, since 300 = 1*256 + 44.
                    byte[] reqBuffer = new byte[16 + strBuff.Length];
                    // The 10000-byte reply buffer takes the 16-byte header first, then the body
                    // read from offset 16.
                    byte[] resBuffer = new byte[10000];
                    reqBuffer[0] = 0x50;
                    reqBuffer[1] = 0x00;
                    int len = strBuff.Length;
                    reqBuffer[4] = (byte)((len >> 24) & 0xff);
                    reqBuffer[5] = (byte)((len >> 16) & 0xff);
                    reqBuffer[6] = (byte)((len >> 8) & 0xff);
                    reqBuffer[7] = (byte)(len & 0xff);
                    System.Text.Encoding.UTF8.GetBytes(strBuff, 0, strBuff.Length, reqBuffer, 16);
                    try
                    {
                        Form1.myLog.Info(Form1.log.GetString("L0035", Form1.culture));
                        if (ssltype == "NorreZo")
                        {
                            stream.Write(reqBuffer, 0, reqBuffer.Length);
                        }
                        else
                        {
                            ssl.Write(reqBuffer, 0, reqBuffer.Length);
                        }
                        Form1.myLog.Info(Form1.log.GetString("L0036", Form1.culture));
                    }
                    catch (Exception ex)
                    {
                        Form1.myLog.Error(Form1.log.GetString("L0037", Form1.culture), ex);
                    }
                    if (needReceive)
                    {
                        try
                        {
                            Form1.myLog.Info(Form1.log.GetString("L0038", Form1.culture));
                            int resLen = 0;
                            if (ssltype == "NorreZo")
                            {
                                // The reply is read in two steps: first the 16-byte header, then
                                // the body whose length that header gives.
                                resLen = stream.Read(resBuffer, 0, 16);
                            }
                            else
                            {
                                resLen = ssl.Read(resBuffer, 0, 16);
                            }

                            int iTotalLength = 0;
                            // Rebuilds the body length from bytes 4 to 7 as a big-endian value,
                            // the same layout the request uses. Example: header bytes 0, 0, 0, 120
                            // give 120, so up to 120 body bytes are read into offset 16.
                            iTotalLength = resBuffer[4] << 24;
                            iTotalLength = iTotalLength + (resBuffer[5] << 16);
                            iTotalLength = iTotalLength + (resBuffer[6] << 8);
                            iTotalLength = iTotalLength + resBuffer[7];
                            if (ssltype == "NorreZo")
                            {
                                resLen = stream.Read(resBuffer, 16, iTotalLength);
                            }
                            else
                            {
                                resLen = ssl.Read(resBuffer, 16, iTotalLength);
                            }

                            // The body is decoded from offset 16 and parsed as XML; the first
                            // child of the root must carry the runningJobCount attribute.
                            string result = Encoding.UTF8.GetString(resBuffer, 16, resLen);
                            //得到runjob的个数值
                            resDoc.LoadXml(result);
                            resNode = resDoc.DocumentElement.ChildNodes[0];
                            if (resLen == 0)
                            {
                                if (count == 0)
                                {
                                    if (stream != null)
                                    {
                                        stream.Close();
                                    }
                                }

                                if (tcpc != null)
                                {
                                    tcpc.Close();
                                }

                                if (ssl != null)
                                {
                                    ssl.Close();
                                }
                                System.Threading.Thread.Sleep(2000);
                                continue;
                            }
                            count = -1;
                            try
                            {
                                // If runningJobCount is missing, this line throws, the exception
                                // is logged through mylog, and the count stays empty. The loop
                                // still ends, because count is already -1.
                                runningJobCount = resNode.Attributes["runningJobCount"].Value;
                            }
                            catch (Exception ex4)
                            {
                                mylog.Error("recive Server message error!" + ex4.ToString());
                            }
                            Form1.myLog.Info(Form1.log.GetString("L0039", Form1.culture) + result);
                        }
                        catch (Exception ex)
                        {
                            // Any failure while reading or parsing the reply is logged. Cleanup
                            // and break then end the loop without another attempt, and the empty
                            // count is returned.
                            Form1.myLog.Error(Form1.log.GetString("L0040", Form1.culture), ex);
                        }
                    }
                    if (stream != null)
                    {
                        stream.Close();
                    }
                    if (tcpc != null)
                    {
                        tcpc.Close();
                    }
                    if (ssl != null)
                    {
                        ssl.Close();
                    }
                }
                catch (Exception ex)
                {
                    // A failure while connecting retries after 1 s, for at most three attempts;
                    // after the third, the loop exits and the empty count is returned.
                    Form1.myLog.Error(Form1.log.GetString("L0041", Form1.culture) + count + Form1.log.GetString("L0042", Form1.culture), ex);
                    System.Threading.Thread.Sleep(1000);
                    continue;
                }
                break;
            }
            // Returns the attribute text exactly as the manager sent it, with no check that it is
            // a number.
            return runningJobCount;
        }

    }
}

/*
 * Handles XML requests for a SharePoint 2007 farm controller. ProcessMessage walks the children of
 * the request root and hands each element, by name, to a handler. A handler does one of four
 * things: it answers directly from the SharePoint object model; it runs a helper executable from
 * bin under the control agent's account through StartProcess and returns the result file the
 * helper leaves in the farm data folder; it forwards the request to a member agent over the
 * network; or it starts a job process without waiting and records it in jobs/<JobId>/jobinfo.xml.
 * The static constructor prepares the shared folders once. mRequest is set at the start of every
 * ProcessMessage call, and the handlers reply through it.
 */
using System;
using System.Xml;
using System.IO;
using System.Diagnostics;
using Ralmeno.Common;
using Ralmeno.Service;
using System.Text;
using System.Threading;
using Microsoft.SharePoint;
using Microsoft.SharePoint.Administration;
using Ralmeno.Sms;

namespace Ralmeno.VCSPFarm
{
    [AveVersion("$Revision: 103708 $")]
    public class AveSPFarm2007Control : AgentServiceBase, IRequestService
    {
        /// <summary>
        /// Logger for this class, found by reflection on the declaring type of the current method,
        /// so the initializer names no type.
        /// </summary>
        private EvtaBex mLog = EvtaBex.GetInstance(System.Reflection.MethodInfo.GetCurrentMethod().DeclaringType);
        private int mBrowserPid = -1;
        /// <summary>
        /// Assigned by ProcessMessage before any dispatch. ProcessBackupMessage,
        /// ProcessRestoreMessage, ProcessFileMessage and ProcessItemBrowserMessage take no request
        /// parameter and rely on this field for replies, the network stream and env.
        /// </summary>
        protected RequestProcess mRequest;
        private string mUser = string.Empty;
        private string mBrowserUser = string.Empty;
        private string mDomain = string.Empty;
        private string mPassword = string.Empty;

        private string mErrorMessage = string.Empty;
        /// <summary>
        /// Shared by every instance and initialized once in the static constructor. Its mRootDir
        /// anchors every data, bin and jobs path built in this class.
        /// </summary>
        static ServiceEnvironment env = new ServiceEnvironment();
        /// <summary>
        /// Written by ProcessOneMessage from the queue client's callback. ProcessItemBrowserMessage
        /// polls it until it is no longer null.
        /// </summary>
        private AveMessage mMessageReceived;

        /// <summary>
        /// Callback registered on AveMQClient. Storing the message is all it does, and that store
        /// is what ends the polling loop in ProcessItemBrowserMessage.
        /// </summary>
        void ProcessOneMessage(AveMessage msg)
        {
            mMessageReceived = msg;

        }

        /// <summary>
        /// Runs once, before the type is first used. It initializes env, ensures the farm data
        /// folder exists, registers with the invoker, and writes a default FarmEnv.cfg only when
        /// the file is missing, so an existing config is left as it is.
        /// </summary>
        static AveSPFarm2007Control()
        {
            env.initialize();
            if (!Directory.Exists(env.mRootDir + "\\data\\SP2007\\Farm"))
            {
                Directory.CreateDirectory(env.mRootDir + "\\data\\SP2007\\Farm");
            }
            
			RalmeNoDlls.RegisterWithInvoker();
			string path = env.mRootDir + "\\data\\SP2007\\FarmEnv.cfg";
			if (!File.Exists(path))
			{
				// Default content written only on first run; the value 45 is stored as given.
				string xml = "<FarmLevel failDeleteSspTimeOut=\"45\" />";
                File.WriteAllText(path, xml, Encoding.UTF8);
			}

        }

        private int mBrowserPort = 0;

        /// <summary>
        /// Each child node is cast to XmlElement by the foreach, so a text or comment node directly
        /// under root throws InvalidCastException. Unknown element names match no case and are
        /// ignored. The return value is 0 whatever the handlers return, because their results are
        /// discarded.
        /// </summary>
        public override int ProcessMessage(XmlNode root, RequestProcess request)
        {
            // Stored before the loop because several handlers reach the request only through this
            // field.
            mRequest = request;
            mLog.Log(JallaZa.Debug, "PR_2007Control00054", root.OuterXml);
            foreach (XmlElement xd in root.ChildNodes)
            {
                switch (xd.Name)
                {
                    case "DRMessage" :
                        ProcessBrowseMessage(xd, request);
                        break ;
                    case "DRFarmInfo" :
                        ProcessDRFarmInfoMessage(xd, request);
                        break ;
                    case "DRBackup" :
                        ProcessBackupMessage(xd);
                        break ;
                    case "DRRestore" :
                        ProcessRestoreMessage(xd);
                        break;
                    case "XmlObjectMessage":
                        ProcessXmlObjectMessage(xd);
                        break;
                    case "File":
                        ProcessFileMessage(xd);
                        break;
                    case "ItemBrowserMessage":
                        ProcessItemBrowserMessage(xd);
                        break;
                    case "NativeItemControl":
                        ProcessItemControl(xd,request);
                        break;
                    case "SiteBrowserMessage":
                        ProcessSiteBrowserMessage(xd , request);
                        break;
                    case "DRSSPRestore":
                        ProcessSSPSettingsRestore(xd, request);
                        break;
                }
            }

            return 0;
        }


        /// <summary>
        /// Lists the site collections of a farm object. It reads farmId from the first BackupNode
        /// and finds this machine's control agent in the AgentInfoList.xml saved earlier by
        /// ProcessBrowseMessage. It then runs the farm browser helper in mode 2 under that agent's
        /// account and waits for it. Finally it sends back SiteCollectionDiscoveryResult.xml from
        /// the farm data folder.
        /// </summary>
        private void ProcessSiteBrowserMessage(XmlElement xmlMessage, RequestProcess request)
        {
            string methodName = "ProcessSiteBrowserMessage";
            mLog.Log(JallaZa.Method, "PR_2007Controlstart", methodName);
            // If there is no BackupNode, the indexer gives null and the Attributes access throws
            // NullReferenceException; nothing in this method catches it.
            XmlElement xeTemp = (XmlElement)xmlMessage.GetElementsByTagName("BackupNode")[0];
            string farmId = xeTemp.Attributes["farmId"].Value;
            
            // The first node of VCEnv.cfg must be the element that carries agentName and
            // agentAddress. If the file starts with an XML declaration or a comment,
            // FirstChild.Attributes is null and the next line throws.
            string configFilePath = env.mRootDir + "\\data\\VCEnv.cfg";
            XmlDocument doc = new XmlDocument();
            doc.Load(configFilePath);
            XmlNode root = doc.FirstChild;
            string agentName = root.Attributes["agentName"].Value;
            string agentFullName = root.Attributes["agentAddress"].Value;
            // The file is written by the type 10 and mode 0 branches of ProcessBrowseMessage. If
            // neither has run yet, ReadAllText throws FileNotFoundException. Reusing doc discards
            // the config document loaded above.
            string agentInfoListXml = File.ReadAllText(env.mRootDir + "\\data\\SP2007\\Farm\\AgentInfoList.xml", Encoding.UTF8);
            doc.LoadXml(agentInfoListXml);
            XmlNodeList nl = doc.GetElementsByTagName("AgentInfo");
            AgentInfo agent = new AgentInfo();
            // The loop stops at the first control-type entry whose Host and HostFullName both
            // match this machine, ignoring case. If none matches, agent keeps the last entry
            // parsed, or the empty AgentInfo when the list has no entries, and that account is
            // used below.
            foreach (XmlNode xn in nl)
            {
                agent = XmlToObjectConverter.ToAgentInfo(xn.OuterXml);
                if (agent.AgentType == AveSPFarm2007Constance.ControlAgentType && agent.Host.Equals(agentName, StringComparison.OrdinalIgnoreCase) && agent.HostFullName.Equals(agentFullName, StringComparison.OrdinalIgnoreCase))
                {
                    break;
                }
            }


			// With no stored account, no helper is started and the error names the agent's full
			// host name.
			if (agent.UserName == null || agent.UserName == "")
			{
                mLog.Log(JallaZa.Error, "PR_2007Control00092", agent.Host);
                mRequest.SendErrorMessage("Please set a SharePoint account in Agent Monitor For Agent: "
                    + agent.HostFullName + ".");
			}
			else
			{
                // The password is kept encrypted in AgentInfo and decrypted only to build the
                // Impersonator passed to StartProcess.
                Impersonator security = new Impersonator(agent.UserName, agent.Domain,
                    new AveCrypto().Decrypt(agent.Password));

			    string dir = env.mRootDir + "\\data\\SP2007\\Farm";
			    if (!Directory.Exists(dir))
			    {
				    Directory.CreateDirectory(dir);
			    }
                // Quotes are stripped from farmId before it is wrapped in quotes, so it stays one
                // argument. For example, ab"c is passed as "abc". waitExit true blocks for up to
                // 300 seconds so that the result file can be checked right afterwards.
                StartProcess("DocAveSPFarm2007Browser.exe", "\"" + dir + "\" 2 \"" + farmId.Replace("\"", "") + "\"", security, dir, true);

                if (File.Exists(dir + "\\SiteCollectionDiscoveryResult.xml"))
                {
                    string siteInfo = File.ReadAllText(dir + "\\SiteCollectionDiscoveryResult.xml", Encoding.UTF8);
                    // The file's text is spliced in as raw XML inside the Response element; only
                    // the response type is added around it.
                    string result = "<Response type=\"" + request.mResponseType + "\">" + siteInfo + "</Response>";
                    request.SendResponseMessage(result);
                }
                else
                {
                    mLog.Log(JallaZa.Error, "PR_WhenforTest", "SiteCollectionDiscoveryResult.xml does not exist");
                    request.SendErrorMessage("Cannot get site info.");
                }
			}
            mLog.Log(JallaZa.Method, "PR_m2007Controlends", methodName);

        }
		/// <summary>
		/// Builds an Items list in this process through the SharePoint object model. For a
		/// ContentDatabase typeId, each site of that database that belongs to the database's own
		/// web application becomes an Item with its URL and root web title. Any other typeId yields
		/// an empty Items element. Any exception is logged and its message is sent as an error
		/// reply.
		/// </summary>
		private void GetAllSiteColletion(XmlElement xmlMessage, RequestProcess request)
		{
			try
			{
				XmlElement xeTemp = (XmlElement)xmlMessage.GetElementsByTagName("BackupNode")[0];
				// int.Parse throws FormatException on non-numeric text; the catch below turns that
				// into an error reply.
				TypeIds type = (TypeIds)int.Parse(xeTemp.Attributes["typeId"].Value);
				// The farmId attribute must be in Guid format; it is used as the object id passed
				// to SPFarm.GetObject.
				Guid id = new Guid(xeTemp.Attributes["farmId"].Value);
				XmlDocument doc = new XmlDocument();
				XmlElement ResponseNode = doc.CreateElement("Response");
				ResponseNode.SetAttribute("type", request.mResponseType);
				XmlElement ItemsNode = doc.CreateElement("Items");
				ResponseNode.AppendChild(ItemsNode);
				if (type == TypeIds.ContentDatabase)
				{
                    // If the Guid names some other farm object, the cast throws
                    // InvalidCastException, which is reported through the catch.
                    SPContentDatabase db = (SPContentDatabase)SPFarm.Local.GetObject(id);
					foreach (SPSite site in db.Sites)
					{
                        // Every SPSite from the collection is disposed at the end of its
                        // iteration, including sites the filter skips.
                        using (site)
                        {
                            if (site.WebApplication == db.WebApplication)
                            {
                                XmlElement ItemNode = doc.CreateElement("Item");
                                ItemNode.SetAttribute("name", site.Url);
                                // A site without a root web still gets an Item, with an empty
                                // title.
                                if (site.RootWeb != null)
                                    ItemNode.SetAttribute("title", site.RootWeb.Title);
                                else
                                    ItemNode.SetAttribute("title", "");
                                ItemsNode.AppendChild(ItemNode);
                            }
                        }       										
					}
				}
                request.SendResponseMessage(ResponseNode.OuterXml);
			}
			catch (Exception ex)
			{
				mLog.Warn(ex.ToString());
				request.SendErrorMessage(ex.Message);
			}
		}
        /// <summary>
        /// Starts the native item control executable for a restore job and does not wait for it. It
        /// saves the whole request as jobs/&lt;JobId&gt;/native/nativeControl.xml, launches the
        /// executable with the JobId as its only argument, and writes jobinfo.xml for the launch.
        /// Impersonation applies only when the control agent has a user name; otherwise
        /// StartProcess gets no Impersonator and uses empty credentials.
        /// </summary>
        int ProcessItemControl(XmlElement xmlMessage,RequestProcess request) {
            string planJson = xmlMessage.GetElementsByTagName("RestorePlanInfo")[0].OuterXml;
            RestorePlanInfo restorePlan = XmlToObjectConverter.ToRestorePlanInfo(planJson);
            string workPath = mRequest.env.mRootDir + "\\jobs\\" + restorePlan.JobId + "\\native";
            // Checked before anything is created. With root C:\R and JobId ..\x, the job path
            // resolves to C:\R\x, which is outside C:\R\jobs\, so IOException is thrown and
            // nothing is written.
            EnsureUnder(mRequest.env.mRootDir + "\\jobs", mRequest.env.mRootDir + "\\jobs\\" + restorePlan.JobId);
            if (!Directory.Exists(workPath))
            {
                Directory.CreateDirectory(workPath);
            }
            // Written before the launch; the check further down requires this file to exist before
            // success is reported.
            File.WriteAllText(workPath + "\\nativeControl.xml", xmlMessage.OuterXml, Encoding.UTF8);
            string jsonAgentInfo = xmlMessage.GetElementsByTagName("ControlAgentInfo")[0].OuterXml;
            AgentInfo control = XmlToObjectConverter.ToAgentInfo(jsonAgentInfo);
            Impersonator security = null;
            if (control.UserName != null && control.UserName != "")
            {
                security = new Impersonator(control.UserName, control.Domain,
                    new AveCrypto().Decrypt(control.Password));
            }
            // Because waitExit is false, this returns as soon as the process starts. startResult
            // is 0 on a successful launch and -1 when StartProcess caught an exception.
            int startResult = StartProcess("DocAveNativeItemControl.exe", restorePlan.JobId, security, workPath, false);
            
            // StartSMonitor
            string jobDir = mRequest.env.mRootDir + "\\jobs\\" + restorePlan.JobId;
            // Overwrites any earlier jobinfo.xml for this job. The job folder already exists
            // because workPath was created beneath it.
            using (StreamWriter sw = new StreamWriter(jobDir + "\\jobinfo.xml", false, Encoding.UTF8))
            {
                string exeName = "";
                string cmd = "";
                
                    exeName = "DocAveNativeItemControl";
                    cmd = mRequest.env.mRootDir + "\\bin\\DocAveNativeItemControl.exe";
               
                string args = restorePlan.JobId;
                XmlDocument arguDoc = new XmlDocument();
                XmlElement eleArgus = arguDoc.CreateElement("A");
                // Attribute values go through textToXml before being spliced into the markup. The
                // jobcontrol element is parsed under a throwaway element so that its InnerXml can
                // be written out as one line. arguments starts empty and is filled afterwards
                // through SetAttribute.
                eleArgus.InnerXml = "<jobcontrol agentType=\"131072\" " + "procName=\"" + AveConverter.textToXml(exeName) + "\"" +
                    " workingDir=\"" + AveConverter.textToXml(workPath) + "\"" +
                " cmd=\"" + AveConverter.textToXml(cmd) +
                    "\" arguments=\"\" />";
                ((XmlElement)eleArgus.FirstChild).SetAttribute("arguments", AveConverter.textToXml(args));
                sw.WriteLine(eleArgus.InnerXml);
                sw.Close();


            }
            
            // Success requires both a clean launch and the saved request file. The reply itself is
            // a fixed confirmation.
            if (startResult == 0 && File.Exists(workPath  + "\\nativeControl.xml"))
            {
                string siteInfo = File.ReadAllText(workPath + "\\nativeControl.xml", Encoding.UTF8);
                string result = "<Response type=\"" + request.mResponseType + "\"><Confirmation message=\"success\"></Confirmation></Response>";
                request.SendResponseMessage(result);
            }
            else
            {
                mLog.Log(JallaZa.Error, "PR_WhenforTest", "nativecontrol.xml does not exist");
                request.SendErrorMessage("Cannot get farm tree.");
            }
            return 0;
        }

        /// <summary>
        /// Runs the farm browser helper in mode 1 under the control agent's account, waits for it,
        /// and wraps FarmDiscoveryResult.xml in a DRFarmInfo element of type 0. The result is 0
        /// even when the account is missing or the file is absent; those cases are reported only
        /// through error replies.
        /// </summary>
        int ProcessDRFarmInfoMessage(XmlElement xmlMessage, RequestProcess request)
        {
            string methodName = "ProcessDRFarmInfoMessage";
            mLog.Log(JallaZa.Method, "PR_2007Controlstart", methodName);
            string agentInfo = xmlMessage.GetElementsByTagName("ControlAgentInfo")[0].OuterXml;
            AgentInfo control = XmlToObjectConverter.ToAgentInfo(agentInfo);
            if (control.UserName == null || control.UserName == "")
            {
                mLog.Log(JallaZa.Error, "PR_2007Control00092", control.Host);
                mRequest.SendErrorMessage("Please set a SharePoint account in Agent Monitor For Agent: "
                    + control.HostFullName + ".");
            }
            else
            {
                Impersonator security = new Impersonator(control.UserName, control.Domain,
                    new AveCrypto().Decrypt(control.Password));

                string dir = env.mRootDir + "\\data\\SP2007\\Farm";
                if (!Directory.Exists(dir))
                {
                    Directory.CreateDirectory(dir);
                }
                // The arguments are the quoted farm data folder and the mode, for example
                // "C:\R\data\SP2007\Farm" 1.
                StartProcess("DocAveSPFarm2007Browser.exe", "\"" + dir + "\" 1 ", security, dir, true);

                if (File.Exists(dir + "\\FarmDiscoveryResult.xml"))
                {
                    string siteInfo = File.ReadAllText(dir + "\\FarmDiscoveryResult.xml", Encoding.UTF8);
                    string result = "<Response type=\"" + request.mResponseType + "\"><DRFarmInfo type=\"0\">" + siteInfo + "</DRFarmInfo></Response>";
                    request.SendResponseMessage(result);
                }
                else
                {
                    mLog.Log(JallaZa.Error, "PR_WhenforTest", "FarmDiscoveryResult.xml does not exist");
                    request.SendErrorMessage("Cannot get farm tree.");
                }
            }
            mLog.Log(JallaZa.Method, "PR_m2007Controlends", methodName);
            return 0;
        }
        /// <summary>
        /// Chooses its path by the shape of the request. Without a BackupNode it serves the top
        /// level: type 10 runs helper mode 3 for SSP names, response type 88 enumerates web
        /// applications in this process, and anything else runs mode 0 for the farm tree. With a
        /// BackupNode it forwards the node to the member agent installed on that node's server and
        /// relays the BackupNodes it returns. The result is -1 for a missing account, an empty
        /// member reply, or an exception in the member exchange, and 0 otherwise.
        /// </summary>
        int ProcessBrowseMessage(XmlElement xmlMessage, RequestProcess request)
        {
            string methodName = "ProcessBrowseMessage";
            mLog.Log(JallaZa.Method, "PR_2007Controlstart", methodName);
            if (xmlMessage.GetElementsByTagName("BackupNode").Count == 0)
            {
                string agentInfo = xmlMessage.GetElementsByTagName("ControlAgentInfo")[0].OuterXml;
                AgentInfo control = XmlToObjectConverter.ToAgentInfo(agentInfo);
                // This account check applies to all three top-level branches, including the
                // response type 88 branch, which does not impersonate.
                if (control.UserName == null || control.UserName == "")
                {
                    mLog.Log(JallaZa.Error, "PR_2007Control00153", control.Host);
                    mRequest.SendErrorMessage("Please set a SharePoint account in Agent Monitor For Agent: "
                        + control.HostFullName + ".");
                    return -1;
                }
                string siteInfo = string.Empty;
                // GetAttribute returns an empty string for a missing attribute, so a request
                // without type goes on to the response-type check.
                if (xmlMessage.GetAttribute("type") != null && xmlMessage.GetAttribute("type") == "10")
                {
                    Impersonator security = new Impersonator(control.UserName, control.Domain,
                        new AveCrypto().Decrypt(control.Password));

                    string dir = env.mRootDir + "\\data\\SP2007\\Farm";
                    if (!Directory.Exists(dir))
                    {
                        Directory.CreateDirectory(dir);
                    }

                    // Saved here and in the mode 0 branch. ProcessSiteBrowserMessage later reads
                    // this file to find the local control agent.
                    string infoListXml = xmlMessage.GetElementsByTagName("AgentInfoList")[0].OuterXml;
                    File.WriteAllText(dir + "\\AgentInfoList.xml", infoListXml, Encoding.UTF8);


                    // Waits for the helper, as in the other discovery branches, so that
                    // SSPNamesResult.xml can be read immediately.
                    StartProcess("DocAveSPFarm2007Browser.exe", "\"" + dir + "\" 3 ", security, dir, true);

                    if (File.Exists(dir + "\\SSPNamesResult.xml"))
                    {
                        string namesInfo = File.ReadAllText(dir + "\\SSPNamesResult.xml", Encoding.UTF8);
                        string result = "<Response type=\"" + request.mResponseType + "\">" + namesInfo + "</Response>";
                        request.SendResponseMessage(result);
                    }
                    else
                    {
                        mLog.Log(JallaZa.Error, "PR_WhenforTest", "SSPNamesResult.xml does not exist");
                        request.SendErrorMessage("Cannot get ssp names.");
                    }


                }
                else if (request.mResponseType == "88")
                {

                    mLog.Log(JallaZa.Method, "PR_2007Control00161", "");
                    siteInfo += "<BackupNodes>";
                    foreach (SPWebApplication wa in SPWebService.ContentService.WebApplications)
                    {
                        BackupNode node = new BackupNode();
                        node.Name = wa.Name;
                        node.FullPath = wa.AlternateUrls.GetResponseUrl(SPUrlZone.Default).Uri.ToString();
                        siteInfo += BackupTreeUtility.BackupNodeToXml(node);
                    }
                    siteInfo += "</BackupNodes>";
                    // The concatenated BackupNode XML is wrapped in a BackupNodes element inside a
                    // DRMessage of type 0.
                    string result = "<Response type=\"" + request.mResponseType + "\"><DRMessage type=\"0\">" + siteInfo + "</DRMessage></Response>";
                    request.SendResponseMessage(result);

                }
				else
				{
					// The mode 0 farm tree path, used for every request type other than 10 and
					// response type 88.
					Impersonator security = new Impersonator(control.UserName, control.Domain,
						new AveCrypto().Decrypt(control.Password));

					string dir = env.mRootDir + "\\data\\SP2007\\Farm";
					if (!Directory.Exists(dir))
					{
						Directory.CreateDirectory(dir);
					}

					string infoListXml = xmlMessage.GetElementsByTagName("AgentInfoList")[0].OuterXml;
					File.WriteAllText(dir + "\\AgentInfoList.xml", infoListXml, Encoding.UTF8);

					// The old result is deleted first, so a run that writes no new file leads to
					// the error reply rather than returning an earlier tree.
					if (File.Exists(dir + "\\FarmDiscoveryResult.xml"))
					{
						File.Delete(dir + "\\FarmDiscoveryResult.xml");
					}
					StartProcess("DocAveSPFarm2007Browser.exe", "\"" + dir + "\" 0 ", security, dir, true);

					if (File.Exists(dir + "\\FarmDiscoveryResult.xml"))
					{
						siteInfo = File.ReadAllText(dir + "\\FarmDiscoveryResult.xml", Encoding.UTF8);
						// The control agent's own ControlAgentInfo XML is sent ahead of the
						// discovered tree inside the DRMessage.
						string result = "<Response type=\"" + request.mResponseType + "\"><DRMessage type=\"0\">" + agentInfo + siteInfo + "</DRMessage></Response>";
						request.SendResponseMessage(result);
					}
					else
					{
						mLog.Log(JallaZa.Error, "PR_WhenforTest", "FarmDiscoveryResult.xml does not exist");
						request.SendErrorMessage("Cannot get farm tree.");
					}
				}
            }
            else
            {
                // The raw node XML is kept so it can be forwarded unchanged; the parsed copy is
                // used only to read the server name from Agent.
                string node = xmlMessage.GetElementsByTagName("BackupNode")[0].OuterXml;
                BackupNode desendNode = BackupTreeUtility.XmlToBackupNode(node);
                string serverName = desendNode.Agent;
                string infoListXml = xmlMessage.GetElementsByTagName("AgentInfoList")[0].OuterXml;
                // The checker looks up the server among the agents listed in the request's
                // AgentInfoList.
                AgentInstallChecker checker = new AgentInstallChecker(infoListXml);
                if (checker.IsAgentInstalled(serverName))
                {
                    AgentInfo memberAgentInfo = checker.GetInstalledMemberAgentInfo(serverName);
                    if (memberAgentInfo.UserName == null || memberAgentInfo.UserName == "")
                    {
                        mLog.Log(JallaZa.Error, "PR_2007Control00228", memberAgentInfo.Host);
                        mRequest.SendErrorMessage("Please set a SharePoint account in Agent Monitor For Agent: "
                            + memberAgentInfo.HostFullName + ".");
                        return -1;
                    }
                    
                    AveNetwork mNetWork = null;
                    try
                    {
                        string _agentInfo = checker.GetInstalledMemberAgentInfoXml(serverName);
                        // The member request carries the member's AgentInfo XML followed by the
                        // original BackupNode inside FEWSMessage, tagged with the member agent
                        // type and type 0.
                        string message = "<Request  agentType=\"" + AveSPFarm2007Constance.MemberAgentType + "\"  type=\"0\" ><FEWSMessage>" + _agentInfo + node + "</FEWSMessage></Request>";
                        mNetWork = AveNetwork.Connect(memberAgentInfo.Host, memberAgentInfo.Port);
                        mNetWork.SendMessage(message);
                        // A null or empty reply is treated as a network failure. If a reply has no
                        // BackupNodes element, the indexer gives null and OuterXml throws, which
                        // leads to the catch.
                        string returnxml = mNetWork.ReceiveMessage();
                        if (returnxml == null || returnxml == "")
                        {
                            mLog.Log(JallaZa.Error, "PR_2007Control00244", "");
                            mRequest.SendErrorMessage("An error occurred while connecting network.Please load it again.");
                            return -1;
                        }
                        else
                        {
                            XmlDocument doc = new XmlDocument();
                            doc.LoadXml(returnxml);
                            string backNodeXml = "<Response type=\"" + request.mResponseType + "\"><DRMessage type=\"0\">" + doc.GetElementsByTagName("BackupNodes")[0].OuterXml + "</DRMessage></Response>";
                            mLog.Log(JallaZa.Method, "PR_2007Control00249", backNodeXml);
                            request.SendResponseMessage(backNodeXml);                           
                        }
                    }
                    catch (Exception ex)
                    {
                        // Exceptions in this exchange are logged and -1 is returned; no error
                        // reply is sent from this path.
                        mLog.Log(JallaZa.Error, "PR_2007Control00254", xmlMessage.OuterXml, ex.Message, ex.StackTrace);
                        return -1;
                    }
                    finally
                    {
                        // Shutdown errors are swallowed so that they cannot replace the result or
                        // the exception already in flight.
                        try
                        {
                            if (mNetWork != null)
                            {
                                mNetWork.Shutdown();

                            }
                        }
                        catch
                        {
                        }
                    }
                }
                else
                {
                    // A server with no installed agent gets an error reply, but the method still
                    // ends with 0.
                    mRequest.SendErrorMessage("Cannot find agent of server Name In Farm:: " + serverName);
                }

            }
            mLog.Log(JallaZa.Method, "PR_m2007Controlends", methodName);
            return 0;
        }
        /// <summary>
        /// Starts a backup job's control process. An existing jobs/&lt;JobId&gt;/Control folder
        /// acts as the duplicate guard: the request is acknowledged with Succeed and nothing is
        /// started. Otherwise the request is saved as backup.xml and Succeed is sent before the
        /// launch, so launch failures are only logged. backupMethod 2 picks one of two backup
        /// control executables and any other value picks the other; both receive "&lt;PlanId&gt;
        /// &lt;JobId&gt;", for example "12 345".
        /// </summary>
        private int ProcessBackupMessage(XmlElement xmlMessage)
        {
            string methodName = "ProcessBackupMessage";
            XmlNode root = xmlMessage.GetElementsByTagName("BackupPlanInfo")[0];
            BackupPlanInfo backupPlan = XmlToObjectConverter.ToBackupPlanInfo(root.OuterXml);
            string workPath = mRequest.env.mRootDir + "\\jobs\\" + backupPlan.JobId + "\\Control";
            EnsureUnder(mRequest.env.mRootDir + "\\jobs", mRequest.env.mRootDir + "\\jobs\\" + backupPlan.JobId);
            if (!Directory.Exists(workPath))
            {
                Directory.CreateDirectory(workPath);
            }
            else
            {
                // The folder's existence is the only duplicate check. A second request for the
                // same JobId returns the same Succeed reply without writing or launching anything.
                mLog.Warn(string.Format("This job:{0} already has a controlbackup process running.", backupPlan.JobId));
                mRequest.SendResponseMessage("<Response type=\"" + mRequest.mResponseType + "\" ><Confirmation message=\"Succeed\" /></Response>");
                return 0;
            }
            File.WriteAllText(workPath + "\\backup.xml", xmlMessage.OuterXml, Encoding.UTF8);
            // The reply goes out before the control agent and catalog are parsed, so failures in
            // the steps below never reach the requester.
            mRequest.SendResponseMessage("<Response type=\"" + mRequest.mResponseType + "\" ><Confirmation message=\"Succeed\" /></Response>");
            string agentInfo = xmlMessage.GetElementsByTagName("ControlAgentInfo")[0].OuterXml;
            AgentInfo control = XmlToObjectConverter.ToAgentInfo(agentInfo);
            Impersonator security = new Impersonator(control.UserName, control.Domain,
                new AveCrypto().Decrypt(control.Password));
 
            // Reads the first child of the first BackupCatalog. That child must be an element with
            // backupMethod, or NullReferenceException is thrown after Succeed has already been
            // sent.
            string backupMethod = xmlMessage.GetElementsByTagName("BackupCatalog")[0].FirstChild.Attributes["backupMethod"].Value;
            if (backupMethod == "2")
            {
                StartProcess("DocAveVssBackupControl.exe", backupPlan.PlanId + " " + backupPlan.JobId, security, workPath, false);
            }
            else
            {
                StartProcess("DocAveSPFarm2007ControlBackup.exe", backupPlan.PlanId + " " + backupPlan.JobId, security, workPath, false);
            }

            // StartSMonitor
            string jobDir = mRequest.env.mRootDir + "\\jobs\\" + backupPlan.JobId;
            // The name and command recorded here must match the executable launched above; the two
            // branches choose on the same backupMethod test and must be kept in step.
            using (StreamWriter sw = new StreamWriter(jobDir + "\\jobinfo.xml", false, Encoding.UTF8))
            {
                string exeName = "";
                string cmd = "";
                if (backupMethod == "2")
                {
                    exeName = "DocAveVssBackupControl";
                    cmd = mRequest.env.mRootDir + "\\bin\\DocAveVssBackupControl.exe";
                }
                else
                {
                    exeName = "DocAveSPFarm2007ControlBackup";
                    cmd = mRequest.env.mRootDir + "\\bin\\DocAveSPFarm2007ControlBackup.exe";
                }
                string args = backupPlan.PlanId + " " + backupPlan.JobId;
                XmlDocument arguDoc = new XmlDocument();
                XmlElement eleArgus = arguDoc.CreateElement("A");
                eleArgus.InnerXml = "<jobcontrol agentType=\"131072\" " + "procName=\"" + AveConverter.textToXml(exeName) + "\"" +
                    " workingDir=\"" + AveConverter.textToXml(workPath) + "\""  +
                " cmd=\"" + AveConverter.textToXml(cmd) +
                    "\" arguments=\"\" />";
                ((XmlElement)eleArgus.FirstChild).SetAttribute("arguments", AveConverter.textToXml(args));
                sw.WriteLine(eleArgus.InnerXml);
                sw.Close();


            }
            mLog.Log(JallaZa.Method, "PR_m2007Controlends", methodName);
            return 0;
        }
        /// <summary>
        /// Same pattern as ProcessBackupMessage, for restores. The Control folder guards against
        /// duplicates, the request is saved as restore.xml, Succeed is sent before launch, and
        /// backupMethod 2 chooses between two restore control executables. Each receives only the
        /// JobId as its argument.
        /// </summary>
        private int ProcessRestoreMessage(XmlElement xmlMessage)
        {
            string methodName = "ProcessRestoreMessage";
            XmlNode root = xmlMessage.GetElementsByTagName("RestorePlanInfo")[0];
            RestorePlanInfo restorePlan = XmlToObjectConverter.ToRestorePlanInfo(root.OuterXml);
            string workPath = mRequest.env.mRootDir + "\\jobs\\" + restorePlan.JobId + "\\Control";
            EnsureUnder(mRequest.env.mRootDir + "\\jobs", mRequest.env.mRootDir + "\\jobs\\" + restorePlan.JobId);
            if (!Directory.Exists(workPath))
            {
                Directory.CreateDirectory(workPath);
            }
            else
            {
                mLog.Warn(string.Format("This job:{0} already has a controlrestore process running.", restorePlan.JobId));
                mRequest.SendResponseMessage("<Response type=\"" + mRequest.mResponseType + "\" ><Confirmation message=\"Succeed\" /></Response>");
                return 0;
            }
            File.WriteAllText(workPath + "\\restore.xml", xmlMessage.OuterXml, Encoding.UTF8);
            mRequest.SendResponseMessage("<Response type=\"" + mRequest.mResponseType + "\" ><Confirmation message=\"Succeed\" /></Response>");
            string agentInfo = xmlMessage.GetElementsByTagName("ControlAgentInfo")[0].OuterXml;
            AgentInfo control = XmlToObjectConverter.ToAgentInfo(agentInfo);
            Impersonator security = new Impersonator(control.UserName, control.Domain,
                new AveCrypto().Decrypt(control.Password));

            // Read after Succeed has been sent; a missing catalog or attribute throws with no
            // further reply.
            string backupMethod = xmlMessage.GetElementsByTagName("BackupCatalog")[0].FirstChild.Attributes["backupMethod"].Value;
            if (backupMethod == "2")
            {
                StartProcess("DocAveVssRestoreControl.exe", restorePlan.JobId, security, workPath, false);
            }
            else
            {
                StartProcess("DocAveSPFarm2007ControlRestore.exe", restorePlan.JobId, security, workPath, false);
            }
            // StartSMonitor
            string jobDir = mRequest.env.mRootDir + "\\jobs\\" + restorePlan.JobId;
            // Must stay in step with the launch branch above so that jobinfo.xml names the process
            // actually started.
            using (StreamWriter sw = new StreamWriter(jobDir + "\\jobinfo.xml", false, Encoding.UTF8))
            {
                string exeName = "";
                string cmd = "";
                if (backupMethod == "2")
                {
                    exeName = "DocAveVssRestoreControl";
                    cmd = mRequest.env.mRootDir + "\\bin\\DocAveVssRestoreControl.exe";
                }
                else
                {
                    exeName = "DocAveSPFarm2007ControlRestore";
                    cmd = mRequest.env.mRootDir + "\\bin\\DocAveSPFarm2007ControlRestore.exe";
                }
                string args = restorePlan.JobId;
                XmlDocument arguDoc = new XmlDocument();
                XmlElement eleArgus = arguDoc.CreateElement("A");
                eleArgus.InnerXml = "<jobcontrol agentType=\"131072\" " + "procName=\"" + AveConverter.textToXml(exeName) + "\"" +
                    " workingDir=\"" + AveConverter.textToXml(workPath) + "\"" +
                " cmd=\"" + AveConverter.textToXml(cmd) +
                    "\" arguments=\"\" />";
                ((XmlElement)eleArgus.FirstChild).SetAttribute("arguments", AveConverter.textToXml(args));
                sw.WriteLine(eleArgus.InnerXml);
                sw.Close();


            }
            mLog.Log(JallaZa.Method, "PR_m2007Controlends", methodName);
            
            return 0;
        }
        /// <summary>
        /// Forwards the metaData attribute to the host and port named inside it. The text is
        /// deserialized only to read TargetHost and TargetPort; the original string is then sent as
        /// a 4-byte length followed by its UTF-8 bytes. No reply is read.
        /// </summary>
        private int ProcessXmlObjectMessage(XmlElement xmlMessage)
        {
            //forward Message
            string data = xmlMessage.GetAttribute("metaData");
            // A deserialization failure or a failed cast happens outside the try and propagates to
            // ProcessMessage.
            RemoteMessage metaData =(RemoteMessage) Serializer.Deserialize(data);
            string host = metaData.TargetHost;
            int port = metaData.TargetPort;

            AveNetwork mNetwork = null;
            try
            {

                // Makes up to 10 attempts, sleeping 10 seconds after each failure except the last.
                // The tenth failure is rethrown to the outer catch, so an unreachable target costs
                // at least 90 seconds before -1 is returned.
                for (int i = 0; i < 10; i++)
                {
                    try
                    {
                        mNetwork = AveNetwork.Connect(host, port);
						byte[] str = Encoding.UTF8.GetBytes(data);
						byte[] len = new byte[4];
						// The prefix counts bytes, not characters. For example, é is one character
						// but two UTF-8 bytes, so its prefix is 2.
						AveConverter.ToBigBytes(str.Length, len, 0);
						mNetwork.SendBinary(len, 0, len.Length); 
						mNetwork.SendBinary(str, 0, str.Length);
						break;

                    }
                    catch (Exception ex)
                    {
                        if (i == 9) throw ex;
                        Thread.Sleep(10000);
                    }

                }
            }
            catch (Exception ex)
            {
                mLog.Log(JallaZa.Error, "PR_2007Control00413", data, ex.Message, ex.StackTrace);
                return -1;

            }
            finally
            {
                try
                {
                    if (mNetwork != null)
                    {
                        mNetwork.Shutdown();

                    }
                }
                catch
                {
                }
            }
            return 0;
        }
		/// <summary>
		/// Receives a file upload on the request's own connection and supports resuming. It reports
		/// how many bytes it already holds, reads the rest up to totalFileLength, appends them, and
		/// acknowledges with a single byte. The file is stored in jobs/&lt;jobId&gt;/Control as
		/// &lt;memberAgent&gt;_&lt;fileName&gt;.
		/// </summary>
		private int ProcessFileMessage(XmlElement xmlMessage)
		{
			string methodName = "ProcessFileMessage: ";
			mLog.Log(JallaZa.Method, "PR_m2007Controlends", methodName);
			string jobId = xmlMessage.Attributes["jobId"].Value;
			string mbName = xmlMessage.Attributes["memberAgent"].Value;
			string fileName = xmlMessage.Attributes["fileName"].Value;
			// long.Parse throws FormatException or OverflowException on a bad length before
			// anything is sent back.
			long totalFileLength = long.Parse(xmlMessage.Attributes["totalFileLength"].Value);

			string jobPath = mRequest.env.mRootDir + "\\jobs\\" + jobId + "\\Control";
			// The job folder must lie under jobs, and the target file must lie under that job's
			// Control folder. A fileName such as ..\..\x resolves outside Control, so IOException
			// is thrown before any folder or file is created.
			EnsureUnder(mRequest.env.mRootDir + "\\jobs", mRequest.env.mRootDir + "\\jobs\\" + jobId);
			string path = jobPath + "\\" + mbName + "_" + fileName;
			EnsureUnder(jobPath, path);
			if (!Directory.Exists(jobPath))
			{
				Directory.CreateDirectory(jobPath);
			}
			FileInfo fi = new FileInfo(path);
			// An empty file is created so that its length can always be read as the resume offset.
			if (!fi.Exists)
			{
				FileStream fileCreate = fi.Create();
				fileCreate.Close();
			}

			// A fresh FileInfo is used because FileInfo caches state from its first query, so fi
			// may still describe the file as it was before Create.
			FileInfo fileInf = new FileInfo(path);
			// The offset is the byte count already on disk. With 4096 bytes present and a total of
			// 10000, the sender is told 4096 and 5904 more bytes are expected.
			long offset = fileInf.Length;

			byte[] bytes = AveConverter.LongToBytes(offset);
			mRequest.mNetwork.SendBinary(bytes, 0, bytes.Length);
			FileStream fs = new FileStream(path, FileMode.Append, FileAccess.Write);

			// If the file is already as long as the total or longer, toReceive is 0 or negative,
			// the loop is skipped, and the file is left as it is.
			long toReceive = totalFileLength - offset;
			int receivedCount = 0;
			byte[] buf = new byte[1024];

			// Each read asks for at most 1024 bytes and the remainder is reduced by what actually
			// arrived, so short reads are handled. For 5904 bytes, five full requests of 1024
			// cover 5120, then exactly 784 are requested so nothing beyond this file is consumed.
			while (toReceive > 0L)
			{
				if (toReceive < buf.Length)
				{
					receivedCount = mRequest.mNetwork.ReceiveBinary(buf, 0, (int)toReceive);
					fs.Write(buf, 0, receivedCount);
				}
				else
				{
					receivedCount = mRequest.mNetwork.ReceiveBinary(buf, 0, buf.Length);
					fs.Write(buf, 0, receivedCount);
				}
				toReceive -= receivedCount;
			}

			fs.Close();

			// A single zero byte tells the sender that the whole file has been written.
			byte[] fr = new byte[1];
			mRequest.mNetwork.SendBinary(fr, 0, 1);

			mLog.Log(JallaZa.Method, "PR_2007Control00479", fileName);

			return 0;
		}

        /// <summary>
        /// Resolves both paths to absolute form, which collapses .. segments. It throws IOException
        /// unless the path starts with the base plus a trailing separator, compared without regard
        /// to case. The added separator keeps a sibling out: base C:\R\jobs becomes C:\R\jobs\, so
        /// C:\R\jobs2\a fails. The base itself also fails, because C:\R\jobs lacks the trailing
        /// separator.
        /// </summary>
        private static void EnsureUnder(string baseDir, string path)
        {
            string basePath = Path.GetFullPath(baseDir);
            if (!basePath.EndsWith(Path.DirectorySeparatorChar.ToString()))
            {
                basePath += Path.DirectorySeparatorChar;
            }
            string fullPath = Path.GetFullPath(path);
            if (!fullPath.StartsWith(basePath, StringComparison.OrdinalIgnoreCase))
            {
                throw new IOException("Path is outside of " + baseDir + ": " + path);
            }
        }

        int StartProcess(string exeName, string args, Impersonator mSecurity, string workingDir, bool waitExit)
        {
            mLog.Log(JallaZa.Method, "PR_WhenforTest", "PR_StartProcess In Control");
            string domain = string.Empty;
            string username = string.Empty;
            string password = string.Empty;
            string proc = string.Empty;
            string envr = env.mRootDir;
            string cmd = envr + "\\bin\\" + exeName;

            if (mSecurity != null)
            {
                string user = mSecurity.domain + "\\" + mSecurity.username;
                string tmpDir = Environment.GetEnvironmentVariable("windir") + "\\Temp";
                // These grants run before the try below, so a failure here propagates to the
                // caller instead of returning -1.
                AclManagement.AssignPermission(user, tmpDir);
                AclManagement.AssignPermission(user, envr);

                // Both branches copy the same credentials; only the proxy path in proc differs.
                if (env.m_useProxy)
                {
                    proc = envr + "\\bin\\RalmenoProcProxy.exe";
                    domain = mSecurity.domain;
                    username = mSecurity.username;
                    password = mSecurity.password;
                    mLog.Log(JallaZa.Method, "PR_m2007Member00576", mSecurity.username);
                    mLog.Log(JallaZa.Method, "PR_StartProcessMode", "StartWithProxy");
                }
                else
                {
                    domain = mSecurity.domain;
                    username = mSecurity.username;
                    password = mSecurity.password;
                    mLog.Log(JallaZa.Method, "PR_StartProcessMode", "StartWithWin32");

                }
            }

			try
			{
				StartProcess process = new StartProcess(domain, username, password, proc, workingDir);
				Process ps = process.Start(cmd, args);
				if (waitExit)
				{
					// WaitForExit returns false on timeout and the method goes on, so a helper
					// still running after 300 seconds is reported as started and its result file
					// may not exist yet.
					ps.WaitForExit(300000);//300s for ctrl-backup dll copy. 
				}
				mLog.Log(JallaZa.Method, "PR_m2007Member00583", cmd, args);
				return 0;
			}
			catch (Exception e)
			{
				mLog.Log(JallaZa.Fatal, "PR_m2007Member00588", cmd, args, e.Message, e.StackTrace);
				return -1;
			}

        }

        /// <summary>
        /// Relays an item browse query to the item browser process through the local message queue.
        /// It builds the payload, starts the item browser if no process of that name is running,
        /// and sends the payload under a new session. It then polls mMessageReceived once a second
        /// for up to 5 minutes and wraps the reply text in a Response. A timeout or any other
        /// failure is logged and returns -1 without an error reply.
        /// </summary>
        protected int ProcessItemBrowserMessage(XmlElement xd)
        {
            mLog.Log(JallaZa.Method, "2007Control00344", "");
            // The payload is I, then the Items XML, then a NUL terminator; for example, <Items/>
            // gives I<Items/>\0. If Items is missing, the exception is swallowed and the payload
            // is I\0.
            string BrowserMessage = "I";
            try {
                BrowserMessage += xd.GetElementsByTagName("Items")[0].OuterXml;
            }catch{
            }
            BrowserMessage+="\0";

            if (mLog.IsDebugEnabled)
            {
                mLog.Log(JallaZa.Debug, "2007Control00390", BrowserMessage);
            }

            string agentInfo = xd.GetElementsByTagName("ControlAgentInfo")[0].OuterXml;
            AgentInfo control = XmlToObjectConverter.ToAgentInfo(agentInfo);
            // The root folder serves as the working directory for the item browser launch.
            string isloadnet = mRequest.env.mRootDir;
            Impersonator security = new Impersonator(control.UserName, control.Domain, new AveCrypto().Decrypt(control.Password));
            // check browser appliction state;
            Process[] ps = Process.GetProcessesByName("DocAveSPFarm2007ItemBrowser");
            if (ps == null || ps.Length == 0)
            {
                StartProcess("DocAveSPFarm2007ItemBrowser.exe", "", security, isloadnet, false);
            }
            // start socket client
            AveMQClient client = null;
            try
            {


                // The same new session id is used for the client connection and for the outgoing
                // message.
                Guid newSessionId = Guid.NewGuid();
                string _sessionID = newSessionId.ToString();
                client = new AveMQClient();
                client.MessageReceivers += new AveMQClient.MessageReceiver(ProcessOneMessage);
                // Connects to the local host on this agent's own port.
                client.Connect("127.0.0.1", mRequest.env.mMyPort, _sessionID, AveMQClientIdentifiers.ControlFEW_DRMessageHandler);
                AveMessage message = new AveMessage();
                message.SetSessionId(_sessionID);
                message.SetSender(AveMQClientIdentifiers.ControlFEW_DRMessageHandler);
                message.SetReceiver(AveMQClientIdentifiers.ManualQueryItemBrowser);
                message.SetData(Encoding.UTF8.GetBytes(BrowserMessage));
                client.SendMessage(message);
                // UtcNow keeps the deadline unaffected by local time changes. Because polling
                // happens once a second, the worst-case wait is about 301 seconds.
                long sessionTimeout = 300000; // 5 minutes;
DateTime currentTime = DateTime.UtcNow;
DateTime limiteTime = currentTime.AddMilliseconds(sessionTimeout);

while (mMessageReceived == null)
{
	if (DateTime.UtcNow > limiteTime)
	{
		break;
	}
	Thread.Sleep(1000);
}

                if (mMessageReceived == null)
                {
                    throw new Exception("A timeout occurred while receiving browser response message.");
                }


                // The reply bytes are decoded as UTF-8 and inserted raw into the Response element.
                string resultInfo = Encoding.UTF8.GetString(mMessageReceived.GetData());
                mRequest.SendResponseMessage("<Response type=\"" + mRequest.mResponseType + "\" >" + resultInfo + "</Response>");
            }
            catch (Exception e)
            {
                mLog.Log(JallaZa.Error, "2007Control00500", xd.OuterXml, e.Message, e.StackTrace);
                return -1;
            }
            finally
            {
                try
                {
                    if (client != null)
                    {
                        // Disconnect errors are swallowed so that they do not hide the outcome of
                        // the exchange.
                        client.DisConnect();
                    }
                }
                catch {}
            }
            mLog.Log(JallaZa.Method, "2007Control00483", "ProcessItemBrowserMessage:");
            return 0;
        }

        /// <summary>
        /// Starts the SSP settings restore executable for a job and does not wait for it. It saves
        /// the request as SSPSettingsRestore.xml and the SSPBackupCatalog element as SSPCatelog.xml
        /// under jobs/&lt;JobId&gt;/SSPSettings, launches the executable with the JobId as its
        /// argument, and writes jobinfo.xml. Success is confirmed only when the launch succeeded.
        /// Impersonation applies only when the control agent has a user name.
        /// </summary>
        private int ProcessSSPSettingsRestore(XmlElement xmlMessage, RequestProcess request)
        {
            string planJson = xmlMessage.GetElementsByTagName("RestorePlanInfo")[0].OuterXml;
            RestorePlanInfo restorePlan = XmlToObjectConverter.ToRestorePlanInfo(planJson);
            string workPath = mRequest.env.mRootDir + "\\jobs\\" + restorePlan.JobId + "\\SSPSettings";
            EnsureUnder(mRequest.env.mRootDir + "\\jobs", mRequest.env.mRootDir + "\\jobs\\" + restorePlan.JobId);
            if (!Directory.Exists(workPath))
            {
                Directory.CreateDirectory(workPath);
            }
            File.WriteAllText(workPath + "\\SSPSettingsRestore.xml", xmlMessage.OuterXml, Encoding.UTF8);
            
            string jsonAgentInfo = xmlMessage.GetElementsByTagName("ControlAgentInfo")[0].OuterXml;
            AgentInfo control = XmlToObjectConverter.ToAgentInfo(jsonAgentInfo);
            Impersonator security = null;
            if (control.UserName != null && control.UserName != "")
            {
                security = new Impersonator(control.UserName, control.Domain,
                    new AveCrypto().Decrypt(control.Password));
            }

            // A missing SSPBackupCatalog throws here, after the request file is saved and before
            // anything is launched.
            string catalogXml = xmlMessage.GetElementsByTagName("SSPBackupCatalog")[0].OuterXml;
            File.WriteAllText(workPath + "\\SSPCatelog.xml", catalogXml, Encoding.UTF8);

            int startResult = StartProcess("DocAveSPFarm2007SSPSettingsRestore.exe", restorePlan.JobId, security, workPath, false);

            // StartSMonitor
            string jobDir = mRequest.env.mRootDir + "\\jobs\\" + restorePlan.JobId;
            // Replaces any jobinfo.xml already written for this JobId by another handler.
            using (StreamWriter sw = new StreamWriter(jobDir + "\\jobinfo.xml", false, Encoding.UTF8))
            {
                string exeName = "";
                string cmd = "";

                exeName = "DocAveSPFarm2007SSPSettingsRestore";
                cmd = mRequest.env.mRootDir + "\\bin\\DocAveSPFarm2007SSPSettingsRestore.exe";

                string args = restorePlan.JobId;
                XmlDocument arguDoc = new XmlDocument();
                XmlElement eleArgus = arguDoc.CreateElement("A");
                eleArgus.InnerXml = "<jobcontrol agentType=\"131072\" " + "procName=\"" + AveConverter.textToXml(exeName) + "\"" +
                    " workingDir=\"" + AveConverter.textToXml(workPath) + "\"" +
                " cmd=\"" + AveConverter.textToXml(cmd) +
                    "\" arguments=\"\" />";
                ((XmlElement)eleArgus.FirstChild).SetAttribute("arguments", AveConverter.textToXml(args));
                sw.WriteLine(eleArgus.InnerXml);
                sw.Close();


            }

            // Same test as in ProcessItemControl: a clean launch plus the saved request file gives
            // a fixed success confirmation.
            if (startResult == 0 && File.Exists(workPath + "\\SSPSettingsRestore.xml"))
            {
                string siteInfo = File.ReadAllText(workPath + "\\SSPSettingsRestore.xml", Encoding.UTF8);
                string result = "<Response type=\"" + request.mResponseType + "\"><Confirmation message=\"success\"></Confirmation></Response>";
                request.SendResponseMessage(result);
            }
            else
            {
                mLog.Log(JallaZa.Error, "PR_WhenforTest", "SSPSettingsRestore.xml does not exist");
                request.SendErrorMessage("Cannot get farm tree.");
            }
            return 0;
        }

    }
        
}

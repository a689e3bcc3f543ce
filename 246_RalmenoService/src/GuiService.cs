/*
 * Serves one accepted TCP connection from a management console or manager. Run wraps the socket,
 * reads a single XML message, and hands it to one of these: an SP2010 handler, the file-transfer,
 * agent-to-agent or message-queue code, or ProcessRequestMessage. ProcessRequestMessage first
 * tries the request shapes it handles itself, such as machine metrics, cache settings, Active
 * Directory checks, solution installs and standby settings. Otherwise it runs the built-in control
 * commands in ProcessMessage, or loads an agent DLL chosen by the numeric agentType and passes the
 * request to it. Many handlers launch helper executables under stored Windows accounts, read their
 * result files, and reply through the shared RequestProcess object, which holds the connection,
 * the response type and the service environment. Control commands other than IsAlive are
 * serialized across all instances by one static lock, and the Active Directory check builds its
 * reply in static XML fields.
 */
using System;
using System.Collections;
using System.Diagnostics;
using System.DirectoryServices;
using System.DirectoryServices.ActiveDirectory;
using System.IO;
using System.Management;
using System.Net;
using System.Net.Sockets;
using System.Runtime.InteropServices;
using System.Reflection;
using System.Security.Principal;
using System.Text;
using System.Threading;
using System.Xml;

using Microsoft.Win32;

using Ralmeno.Common;
using Ralmeno.Common.Blowfish;
using System.Data.SqlClient;

namespace Ralmeno.Service
{
    /// <summary>
    /// Per-connection handler: construct it with the accepted socket, then call Run once. The
    /// Process methods write their replies through mRequest.mNetwork and tag them with
    /// mRequest.mResponseType, and both are set during Run, so none of them can be used before Run
    /// has started.
    /// </summary>
    [AveVersion("$Revision: 118117 $")]
	public class GuiService
	{
		/// <summary>
		/// Logger for this class; in most Log calls the first string argument is a message id such
		/// as GuiService000230, and the remaining arguments are the details.
		/// </summary>
		private static EvtaBex     mLog = EvtaBex.GetInstance(MethodInfo.GetCurrentMethod().DeclaringType) ;
        /// <summary>
        /// Static, so one lock object is shared by every GuiService instance: control commands from
        /// concurrent connections run one at a time in ProcessMessage, while IsAlive is handled
        /// before the lock is taken and so never waits for it.
        /// </summary>
        private static Object lockObj = new Object();
		/// <summary>
		/// Logon type and provider values for the Win32 LogonUser call; every LogonUser call here
		/// passes the interactive logon type with the default provider.
		/// </summary>
		private const int LOGON32_LOGON_INTERACTIVE  = 2;             
		private const int LOGON32_LOGON_BATCH        = 4;             
		private const int LOGON32_PROVIDER_WINNT50   = 3;             
		private const int LOGON32_PROVIDER_DEFAULT   = 0;             
#pragma warning disable 620
		/// <summary>
		/// Win32 LogonUser: returns true and fills phToken when the credentials are accepted.
		/// SetLastError lets a caller read the failure code through Marshal.GetLastWin32Error, as
		/// ProcessIsAliveMessage does. A token obtained here has to be released with CloseHandle.
		/// </summary>
		[DllImport("advapi32.dll", SetLastError=true)]             
		static extern bool LogonUser(              
			string lpszUsername, 
			string lpszDomain, 
			string lpszPassword, 
			int dwLogonType, 
			int dwLogonProvider, 
			ref IntPtr phToken);             
#pragma warning restore 620
		/// <summary>
		/// Releases a handle, here the logon token returned by LogonUser.
		/// </summary>
		[DllImport("kernel32.dll")]                                
		static extern bool CloseHandle(IntPtr h);
		/// <summary>
		/// Accepted client socket; it is only wrapped into an AveNetwork when Run starts.
		/// </summary>
		private Socket mTcp ;
		private XmlDocument doc ;
        /// <summary>
        /// Per-connection request context: the network connection, the response type echoed in
        /// replies, the parsed agent type and the service environment all live here and are shared
        /// by every handler method.
        /// </summary>
        private RequestProcess mRequest;
        /// <summary>
        /// Replaced by ProcessWindowsInfoMessage with a fresh load-balance sampler each time
        /// WindowsInfo metrics are requested.
        /// </summary>
        public AveLoadBalance mLoadBalance;

        /// <summary>
        /// Built once when the class loads; killprocess looks up the first two letters of a job id
        /// here to choose the log type of its failure report.
        /// </summary>
        static Hashtable mJobLogType = InitJobLogType();
        /// <summary>
        /// Static document used only as a factory for the TestAD result elements; because it and
        /// mXmlReturn are static, all instances share the result being built by
        /// ProcessCheckADUserAndGroup.
        /// </summary>
        private static XmlDocument mDoc = new XmlDocument();
        private static XmlElement mXmlReturn = null;
		/// <summary>
		/// Win32 call that reports the free bytes available to the caller, the total bytes and the
		/// total free bytes of the volume that holds lpDirectoryName; a nonzero return means
		/// success.
		/// </summary>
		[DllImport("kernel32", EntryPoint="GetDiskFreeSpaceEx", CharSet=CharSet.Auto)]
		private static extern int GetDiskFreeSpaceEx( string lpDirectoryName, out UInt64 lpFreeBytesAvailable,
							   out UInt64 lpTotalNumberOfBytes, out UInt64 lpTotalNumberOfFreeBytes);
		/// <summary>
		/// Only stores the socket and builds the request context from the shared MainServ.env; no
		/// network I/O happens until Run.
		/// </summary>
		public GuiService(Socket client)
		{
			mRequest = new RequestProcess( MainServ.env);
			doc = new XmlDocument() ;
			mTcp = client ;
		}

        /// <summary>
        /// Runs each child element of a Request whose agentType is 0 or absent. IsAlive is answered
        /// at once without the lock; every other recognized name runs under the static lock, and
        /// unknown names are skipped without a reply. An exception stops the loop for the remaining
        /// children and is both logged and reported back to the caller, together with the full
        /// request XML.
        /// </summary>
        void ProcessMessage(XmlNode xe)
        {
            try
            {
                // The foreach casts each child to XmlElement, so a text or comment child raises
                // InvalidCastException, which ends processing in the catch below.
                foreach (XmlElement node in xe.ChildNodes)
                {
                    if (node.Name.Equals("IsAlive", StringComparison.OrdinalIgnoreCase))
                    {
                        ProcessIsAliveMessage(node);
                        continue;
                    }

                    // While a handler runs under the lock, a slow command such as a patch download
                    // or a log upload delays control commands arriving on all other connections.
                    lock (lockObj)
                    {
                        if (node.Name.Equals("PatchRequest", StringComparison.OrdinalIgnoreCase))
                        {
                            ProcessPatchMessage(node);
                        }
                        else if (node.Name.Equals("AgentCIPatchInfo", StringComparison.OrdinalIgnoreCase))
                        {//Return ci version
                            this.ProcessCIPatchInfoMessage();
                        }
                        else if (node.Name.Equals("LogCollect", StringComparison.OrdinalIgnoreCase))
                        {
                            ProcessLogCollectMessage(node);
                        }
                        else if (node.Name.Equals("AgentVerification", StringComparison.OrdinalIgnoreCase))
                        {
                            ProcessAgentVerificationMessage(node);
                        }
                        else if (node.Name.Equals("ProcessControl", StringComparison.OrdinalIgnoreCase))
                        {
                            // Both the element and the whole request are passed; the whole request
                            // is only used for debug logging.
                            ProcessProcessControlMessage(node, xe);
                        }
                        else if (node.Name.Equals("Control", StringComparison.OrdinalIgnoreCase)
                            || node.Name.Equals("JobControl", StringComparison.OrdinalIgnoreCase))
                        {
                            // Control and JobControl are two names for the same job command
                            // handler, which receives the connection so it can send its own reply.
                            ProcessJobControlMessage(node, mRequest.mNetwork);
                        }
                        else if (node.Name.Equals("LogControl", StringComparison.OrdinalIgnoreCase))
                        {
                            ProcessLogControlMessage(node, xe);
                        }
                        else if (node.Name.Equals("ResetIISRequest", StringComparison.OrdinalIgnoreCase))
                        {
                            ProcessIISControlMessage();
                        }
                        else if (node.Name.Equals("AgentTypeVerification", StringComparison.OrdinalIgnoreCase))
                        {
                            // Receives the whole Request rather than the child, because the
                            // handler queries it by absolute XPath and may hand it to
                            // AgentConfiguration.
                            ProcessAgentTypeVerificationMessage(xe);
                        }
                        else if (node.Name.Equals("CheckJob", StringComparison.OrdinalIgnoreCase))
                        {
                            ProcessCheckActiveJob(node);
                        }
                        else if (node.Name.Equals("AECacheSetting", StringComparison.OrdinalIgnoreCase))
                        {
                            ProcessCachMessage(node);
                        }
                        else if (node.Name.Equals("UserInformations", StringComparison.OrdinalIgnoreCase))
                        {
                            ProcessSaveUserMessage(node);
                        }
                        else if (node.Name.Equals("UserInfoId", StringComparison.OrdinalIgnoreCase))
                        {
                            ProcessUserID(node);
                        }
                        else if (node.Name.Equals("TestAgentInfo", StringComparison.OrdinalIgnoreCase))
                        {
                            ProcessTestAgentInfo();//Use to test agent status.
                        }
                    }
                }
            }
            catch (Exception e)
            {
                // The exception text and the whole request are sent back to the caller as an error
                // message after being logged as a warning.
                string emsg = "Process message exception:" + e.Message + ".  Message:" + xe.OuterXml;
                mLog.Log(JallaZa.Warn, "GuiService000230", emsg, e.Message, e.StackTrace);
                mRequest.SendErrorMessage(emsg);
            }
        }

        /// <summary>
        /// add a new process to collect all support log for customer service.
        /// </summary>
        private void ProcessLogCollectMessage(XmlElement xd)
        {
            // Builds a zip of the support logs and streams it back on this connection. If the
            // marker file exists, the thread stays in the loop below indefinitely, sleeping three
            // seconds at a time, and nothing else in this method runs.
            if (File.Exists(@"C:\ProcessLogCollectMessage.sleep"))
            {
                while (true)
                {
                    Thread.Sleep(3000);
                }
            }

            // The collection and zip steps run before the root path is computed; the read below
            // looks for their result at <root>\Ralmeno\Logs\AllLogs.zip.
            CollectMessageClass.CollecVersionMessage();
            CollectMessageClass.Getlogfiles();
            CollectMessageClass.GetOtherFiles();
            ZipClass.GetZipFiles();

            string strRootPath = "";
            try
            {
                //get the root
                strRootPath = System.Reflection.Assembly.GetExecutingAssembly().Location;
                // Strips the last two path components from the executing assembly's location.
                // Example: C:\A\bin\x.exe has its last backslash at index 8, and searching
                // backward from index 7 finds the one at index 4, so the root becomes C:\A.
                int nPos = strRootPath.LastIndexOf('\\');
                if (nPos > 0)
                {
                    nPos--;
                    nPos = strRootPath.LastIndexOf('\\', nPos, nPos);
                }

                if (nPos > 0)
                {
                    strRootPath = strRootPath.Substring(0, nPos);
                }

                // A leading double quote, if present, is removed from the root.
                if (strRootPath.StartsWith("\""))
                {
                    strRootPath = strRootPath.Substring(1);
                }
            }
            catch (Exception ex)
            {
                mLog.Log(JallaZa.Error, "GuiService000278", ex.ToString());
            }
            // If the zip cannot be opened or sent, the failure is logged together with the
            // request, and the temporary folder is still removed below.
            string zipPath = strRootPath + "\\Ralmeno\\Logs\\AllLogs.zip";
            try
            {
                using (FileStream zipSource = File.OpenRead(zipPath))
                {
                    long length = zipSource.Length;
                    // The 16-byte header carries the zip length big-endian in bytes 4 to 7, with
                    // every other byte zero, so only the low 32 bits of the length are sent.
                    // Example: 300000 bytes is 0x000493E0, so bytes 4 to 7 are 00 04 93 E0.
                    byte[] lengthByte = new byte[16];
                    lengthByte[4] = (byte)((length >> 24) & 0xff);
                    lengthByte[5] = (byte)((length >> 16) & 0xff);
                    lengthByte[6] = (byte)((length >> 8) & 0xff);
                    lengthByte[7] = (byte)(length & 0xff);

                    mRequest.mNetwork.SendBinary(lengthByte, 0, 16);

                    // The body follows in reads of up to 200 KB. Each read is forwarded as it
                    // comes in, until the byte count reaches the length announced in the header.
                    byte[] buffer = new byte[200 * 1024];
                    int count = 0;
                    int nSent = 0;

                    while (nSent < length)
                    {
                        count = zipSource.Read(buffer, 0, buffer.Length);

                        mRequest.mNetwork.SendBinary(buffer, 0, count);

                        nSent += count;
                    }

                    // The connection is shut down right after the last chunk; Run later calls
                    // Shutdown on the same connection again, because closeSocket stays true for a
                    // Request.
                    mRequest.mNetwork.Shutdown();

                    zipSource.Close();
                }
            }
            catch (Exception ex)
            {
                string emsg = "LogCollect message exception:" + ex.ToString() 
                            + ".  Message:" + xd.OuterXml;

                mLog.Log(JallaZa.Error, "GuiService000311",
                    emsg, ex.Message, ex.StackTrace);
            }
            //remove the temp files.
            try
            {
                // Deletes the whole <root>\Ralmeno tree, zip included, whether or not the upload
                // succeeded; a failure to delete is ignored.
                Directory.Delete(strRootPath + "\\Ralmeno", true);
            }
            catch (Exception)
            {
            }
        }

		/// <summary>
		/// Changes or reports the log level. setLevel writes a numeric logLevel into the root
		/// element of VCEnv.cfg, reloads both the shared and the per-request environment, resizes
		/// the log and then replies with the current level; getLevel only replies. The action
		/// comparison ignores case, and an absent action matches neither branch, so no reply is
		/// sent.
		/// </summary>
		private void ProcessLogControlMessage( XmlElement xd, XmlNode xe)
		{
			if ( xd.GetAttribute("action").Equals("setLevel", StringComparison.OrdinalIgnoreCase) )
			{
                string emsg;
                try
                {
                    XmlDocument xnew = new XmlDocument();
                    xnew.Load(mRequest.env.mRootDir + "\\data\\VCEnv.cfg");

                    // VCEnv.cfg must begin with its root element: a leading XML declaration or
                    // comment node makes this cast throw, and the outer catch reports it.
                    XmlElement enew = (XmlElement)xnew.FirstChild;

                    try
                    {
                        // A missing level attribute throws here and is reported by the inner
                        // catch. Recognized names map Error to 0, Warn to 1, Info to 2, Debug to 3
                        // and LogtoFile to 4; any other text falls back to 3.
                        string logLevNew = xd.Attributes["level"].Value;

                        if (logLevNew.Equals("Error", StringComparison.OrdinalIgnoreCase))
                            enew.SetAttribute("logLevel", "0");
                        else if (logLevNew.Equals("Warn", StringComparison.OrdinalIgnoreCase))
                            enew.SetAttribute("logLevel", "1");
                        else if (logLevNew.Equals("Info", StringComparison.OrdinalIgnoreCase))
                            enew.SetAttribute("logLevel", "2");
                        else if (logLevNew.Equals("Debug", StringComparison.OrdinalIgnoreCase))
                            enew.SetAttribute("logLevel", "3");
                        else if (logLevNew.Equals("LogtoFile", StringComparison.OrdinalIgnoreCase))
                            enew.SetAttribute("logLevel", "4");
                        else
                            enew.SetAttribute("logLevel", "3");

                        xnew.Save(mRequest.env.mRootDir + "\\data\\VCEnv.cfg");

                        // Both environments are reloaded so the new level applies to the service
                        // and to this request; the reply below reads mRequest.env, so it shows the
                        // level just saved.
                        MainServ.env.initialize();
                        mRequest.env.initialize();

                        // Levels 3 and 4 get a log size of 100 * 1024 and lower levels 4 * 1024,
                        // in whatever unit SetLogSize uses.
                        if (MainServ.env.mlogLevel >= 3)
                            mLog.SetLogSize(100 * 1024);
                        else
                            mLog.SetLogSize(4 * 1024);
                    }
                    catch (Exception exInner)
                    {
                        emsg = "LogControl message exception:" + exInner.ToString() + ".  Message:" + xe.OuterXml;

                        mRequest.SendErrorMessage(emsg);

                        mLog.Log(JallaZa.Error, "GuiService000360",
                          emsg, exInner.Message, exInner.StackTrace);
                    }
                }
                catch (Exception ex)
                {
                    emsg = "LogControl message exception:" + ex.ToString() + ".  Message:" + xe.OuterXml;

                    mRequest.SendErrorMessage(emsg);

                    mLog.Log(JallaZa.Error, "GuiService000367",
                      emsg, ex.Message, ex.StackTrace);
                }

				// Sent even when saving failed, after the error message, so the caller still
				// learns the level that is now in effect.
				mRequest.SendResponseMessage("<Response type=\"" + mRequest.mResponseType + "\">"
					+ "<Confirmation message=\"" + (LogLevelType)mRequest.env.mlogLevel + "\">"
					+ "</Confirmation></Response>") ;
			}
            if (xd.GetAttribute("action").Equals("getLevel", StringComparison.OrdinalIgnoreCase))
			{
				mRequest.SendResponseMessage("<Response type=\"" + mRequest.mResponseType + "\">"
					+ "<Confirmation message=\"" + (LogLevelType)mRequest.env.mlogLevel + "\">"
					+ "</Confirmation></Response>") ;
			}
		}

        /// <summary>
        /// Pass-through: JobControlMessage replies on the given connection itself.
        /// </summary>
        private void ProcessJobControlMessage(XmlElement xd, AveNetwork network)
        {
            JobControlMessage.ProcessMessage(xd, network);
        }

		/// <summary>
		/// Handles a restart request. The restart and killJob attributes must both be present as
		/// true or false: an absent attribute yields an empty string, which Convert.ToBoolean
		/// rejects with a FormatException that ProcessMessage reports. Without restart=true nothing
		/// happens and no reply is sent.
		/// </summary>
		private void ProcessProcessControlMessage(XmlElement xd, XmlNode xe)
		{
            if (mLog.IsDebugEnabled == true)
            {
                mLog.Log(JallaZa.Debug, "GuiService000387", xe.OuterXml);
            }

			bool restart   = Convert.ToBoolean( xd.GetAttribute("restart") ) ;
			bool killJob = Convert.ToBoolean(xd.GetAttribute("killJob"));
			if (restart)
			{
                // Process bookkeeping is refreshed first. Running jobs are killed only when the
                // environment allows deleting running jobs and the request also asks for it.
                GlobalCounter.CheckProcess();

			    if (MainServ.env.mDeleteAllRunningJobs == true)
			    {
                    if (killJob == true)
                    {
                        // killprocess returns 1 only after reading the whole ActiveProcess.cfg; 0
                        // means it stopped early, which is not reported any further.
                        if (killprocess() == 1)
                        {
                            mLog.Log(JallaZa.Info, "GuiService000397", "Kill Porocess ==1");
                        }
                    }
			    }
				try
				{
					// The confirmation is sent before the restart helper is launched; that helper
					// receives this process's id after -r.
					mRequest.SendResponseMessage("<Response type=\"" + mRequest.mResponseType + "\">"
						+ "<Confirmation message=\"restart"
						+ "\">"
						+ "</Confirmation></Response>") ;
				}
				catch(Exception e1)
				{
					mRequest.SendErrorMessage("Restart Client Process:" + e1.Message);
                    mLog.Log(JallaZa.Info, "GuiService000411", e1.Message, e1.StackTrace);
				}
                // DocAveBrocadeSX installations start their own restart tool directly; all others
                // go through StartProcess with no account.
                if (mRequest.env.mProductEvent.Equals("DocAveBrocadeSX", StringComparison.OrdinalIgnoreCase))
                {
                    Process.Start(mRequest.env.mRootDir + "\\bin\\StorageXRestart.exe",
                                    "-r " + Process.GetCurrentProcess().Id.ToString());
                }
                else
                {
                    new StartProcess(null, null, null, null, null).Start(mRequest.env.mRootDir + "\\bin\\DocAveAPVCRestart20.exe",
                                    "-r " + Process.GetCurrentProcess().Id.ToString());
                }
                
			}
		}

        /// <summary>
        /// Verifies and stores the agent's accounts and storage location, then applies the agent
        /// configuration, in this order. The service account is checked with LogonUser, only when
        /// default is exactly false, and the method returns on failure. The network account is
        /// saved, and the storage path is tested and, if usable, written to VCEnv.cfg. Last,
        /// AgentConfiguration runs, and either listeners or the whole client service are restarted.
        /// </summary>
        private void ProcessAgentVerificationMessage(XmlElement xd)
        {
            // While the marker file exists, the request waits here in three-second steps.
            while (File.Exists(@"C:\Verification.sleep"))
            {
                Thread.Sleep(3000);
            }

            mLog.Log(JallaZa.Info, "GuiService000427", "");

            AveCrypto crypto = new AveCrypto();
            string domain = null;
            string user = null;
            string password = null;
            string ndomain = null;
            string nuser = null;
            string npassword = null;
            string def = GetXmlAttribute(xd, "default");

            // A stored account referenced by userInfoId takes precedence over the user, password
            // and domain attributes in the request. A decrypt failure is reported to the caller
            // but leaves password null, and processing continues.
            AgentAccountInfo accInfo = MainServ.GetUserServiceInfo(GetXmlAttribute(xd, "userInfoId"));
            if (accInfo != null)
            {
                user = accInfo.mUser;
                try
                {
                    password = crypto.Decrypt(accInfo.mPassword);
                }
                catch (Exception ex)
                {
                    mRequest.SendErrorMessage("Decrypt password error." + ex.Message);
                    mLog.Log(JallaZa.Error, "GuiService000450",	ex.Message, ex.StackTrace);
                }
                domain = accInfo.mDomain;
            }
            else
            {
                user = GetXmlAttribute(xd, "user");

                try
                {
                    password = crypto.Decrypt(GetXmlAttribute(xd, "password"));
                }
                catch (Exception ex)
                {
                    mRequest.SendErrorMessage("Decrypt password error." + ex.Message);
                    mLog.Log(JallaZa.Error, "GuiService000450",	ex.Message, ex.StackTrace);
                }
                domain = GetXmlAttribute(xd, "domain");
            }

            // If netUserInfoId is unknown locally, the account list is refreshed through
            // AveGetUser.RequestUser and searched again; when it is still absent, the network
            // credentials stay null and nothing is saved for them.
            AgentAccountInfo accInfo2 = MainServ.GetUserServiceInfo(GetXmlAttribute(xd, "netUserInfoId"));

            if (accInfo2 == null)
            {
                AveGetUser.RequestUser(MainServ.accounts);
                accInfo2 = MainServ.accounts.GetAccount(GetXmlAttribute(xd, "netUserInfoId"));
            }

            if (accInfo2 != null)
            {
                try
                {
                    ndomain = accInfo2.mDomain;
                }
                catch
                {
                    ndomain = "";
                }

                try
                {
                    nuser = accInfo2.mUser;
                }
                catch
                {
                    nuser = "";
                }

                try
                {
                    npassword = crypto.Decrypt(accInfo2.mPassword);
                }
                catch (Exception ex)
                {
                    mLog.Log(JallaZa.Error, "GuiService000468",ex.Message, ex.StackTrace);
                }

                // The network account is encrypted again and saved under the fixed id
                // NetAgentUser, and the account file is rewritten.
                MainServ.accounts.AddAccount("NetAgentUser", ndomain, nuser, new AveCrypto().Encrypt(npassword));
                MainServ.accounts.UpdateFile(MainServ.accounts);
            }

            string defLogin = GetXmlAttribute(xd, "defLogin");
            string local    = GetXmlAttribute(xd, "location");

            try
            {
                AveSP2007ArchServControl server = new AveSP2007ArchServControl();
                server.rootdir = mRequest.env.mRootDir;

                server.def = def;
                // Ordinal, case-sensitive comparison: only the exact text false triggers the logon
                // check, and anything else, False included, takes the default-account branch
                // below.
                if (def == "false")
                {
                    //startup impersonation
                    IntPtr token = new System.IntPtr(0);

                    // Validates the service account with an interactive logon. On failure an error
                    // is sent and the method returns without touching the network path or the
                    // agent configuration.
                    if (LogonUser(user,
                        domain,
                        password,
                        LOGON32_LOGON_INTERACTIVE,
                        LOGON32_PROVIDER_DEFAULT,
                        ref token) == false)
                    {
                        mRequest.SendErrorMessage("Invalid username and password, please check the information you entered.");
                        try
                        {
                            CloseHandle(token);
                        }
                        catch (Exception)
                        { }
                        return;
                    }

                    //store the account in local file 
                    try
                    {
                        // AgentAccount.txt is overwritten with the single line default=false,
                        // while the account itself is encrypted and saved under the fixed id
                        // DefaultAgentUser.
                        using (StreamWriter file = new StreamWriter(mRequest.env.mRootDir + "\\data\\AgentAccount.txt", false))
                        {
                            file.WriteLine("default=false");

                            MainServ.accounts.AddAccount("DefaultAgentUser", domain, user, new AveCrypto().Encrypt(password));
                            MainServ.accounts.UpdateFile(MainServ.accounts);
                        }
                    }
                    catch (Exception ex)
                    {
                        mLog.Error("Error in writing the user into local file:" + ex.ToString());
                    }

                    //close impersonation handle
                    try
                    {
                        CloseHandle(token);
                    }
                    catch (Exception)
                    { }

                    //check if the service runs on moss server.
                    bool checkmoss = CheckMOSS(MainServ.env);

                    // Registration with the manager happens only when the SharePoint registry
                    // entry for the configured version is found, and a remote agent skips it. A
                    // failed registration is logged but does not stop verification.
                    if (checkmoss == true)
                    {
                        try
                        {
                            server.rootmdomain = domain;
                            server.rootmuser = user;
                            server.rootmpassword = password;

                            string farmName = RegisterParameters.mFarmName ;
                            if (MainServ.RemoteAgent)
                            {
                                mLog.Info("remote agent, no need register with manager again.");
                            }
                            else if (Communication.RegisterServer(mRequest.env, farmName) == false)
                            {
                                mLog.Log(JallaZa.Error, "GuiService000503",
                            "Agent Verification failed because of issue in registering to the server.");
                            }
                        }
                        catch (Exception ex)
                        {
                            mLog.Log(JallaZa.Error, "GuiService000508", ex.ToString());
                        }
                    }
                }
                else
                {
                    // The default-account branch runs the same registration step without setting
                    // an explicit account.
                    bool checkmoss = CheckMOSS(MainServ.env);

                    if (checkmoss == true)
                    {
                        try
                        {
                            string farmName = RegisterParameters.mFarmName ;
                            if (MainServ.RemoteAgent)
                            {
                                mLog.Info("remote agent, no need register with manager again.");
                            }
                            else if (Communication.RegisterServer(mRequest.env, farmName) == false)
                            {
                                mLog.Log(JallaZa.Error, "GuiService000523",
                             "Agent Verification failed because of issue in registering to the server.");
                            }
                        }
                        catch (Exception ex)
                        {
                            mLog.Log(JallaZa.Error, "GuiService000528", ex.ToString());
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                mLog.Log(JallaZa.Error, "GuiService000536", ex.Message, ex.StackTrace);

                mRequest.SendErrorMessage("Check SP user and password Exception  :" + ex.Message);
            }

            // Modify the net store path
            try
            {
                // Removes one trailing backslash, so \\server\share\ becomes \\server\share before
                // SetupNetShare or Directory.Exists sees it.
                if (local != null && local != "" && local.Substring(local.Length - 1).Equals(@"\", StringComparison.OrdinalIgnoreCase))
                {
                    local = local.Substring(0, local.Length - 1);
                }
            }
            catch (Exception ex)
            {
                mRequest.SendErrorMessage("netStorePath : " + ex.Message);
                mLog.Log(JallaZa.Info, "GuiService000551", ex.Message, ex.StackTrace);
            }

            //check the UNC passed by the GUI. if OK, then fill the value in VCEnv.cfg
            try
            {
                // defLogin=false means the share is reached with the network account, and any
                // existing connection to the path is cancelled first. SetupNetShare result 0 saves
                // the path, the code reports 1219 and 1326 as invalid network credentials, and any
                // other code as a missing path.
                if (defLogin.Equals("false", StringComparison.OrdinalIgnoreCase))
                {
                    try
                    {
                        Impersonator.WNetCancelConnection2(local, 0, true);
                    }
                    catch (Exception)
                    { }

                    int mResult = Impersonator.SetupNetShare(local, (ndomain + "\\" + nuser), npassword);
                    mLog.Log(JallaZa.Info, "GuiService000560", mResult);
                    if (mResult == 0)
                    {
                        SaveEnvConfig(xd);
                    }
                    else if (mResult == 1219 || mResult == 1326)
                    {
                        mRequest.SendErrorMessage("Invalid Network user name or password.");
                    }
                    else
                    {
                        mRequest.SendErrorMessage(local + " does not exist.");
                    }

                }
                else
                {
                    // With the default login, an empty location is left unsaved without any
                    // message, and a non-empty one must already exist as a directory visible to
                    // the service.
                    if (local != null && local != "")
                    {
                        if (Directory.Exists(local))
                        {
                            SaveEnvConfig(xd);
                        }
                        else
                        {
                            mRequest.SendErrorMessage(local + " does not exist.");
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                mRequest.SendErrorMessage("Check Network Share Path Exception  :  " + ex.Message);
                mLog.Log(JallaZa.Error, "GuiService000604", ex.Message, ex.StackTrace);
            }


            // Configured the agent.
            try
            {
                // AgentConfiguration reads its settings from the same AgentVerification element,
                // and SafeProcess.Init receives the service account before Confirm_Click runs.
                AgentConfiguration action = new AgentConfiguration(xd);

                SafeProcess.Init(domain, user, password);
                
                int actionType = 0;
                try
                {
                    // rbsActionType defaults to 0 when absent or not an integer: an absent
                    // attribute comes back as an empty string, which Convert.ToInt32 rejects.
                    actionType = Convert.ToInt32(GetXmlAttribute(xd, "rbsActionType"));
                }
                catch 
                {
                    actionType = 0;
                }
                bool reset = false;
                // Through reset, Confirm_Click reports whether the whole client service must
                // restart. When it does not, only the replicator listener is restarted with the
                // new account and the browser processes are stopped.
                string resultMsg = action.Confirm_Click(out reset, actionType);
                if (reset == false)
                {
                    ReplicatorListenerControlManager.RestartReplicatorListenerOnAuthorityChange(
                        def.Equals("true", StringComparison.OrdinalIgnoreCase), 
                        domain, user, password);
                    StopBrowserProcessers();
                }
                // A result starting with Error: is sent as an error with those six characters
                // removed, so Error:Bad path becomes Bad path; any other result, null included, is
                // sent as a normal response.
                if (resultMsg != null && resultMsg.StartsWith("Error:", StringComparison.OrdinalIgnoreCase))
                {
                    mRequest.SendErrorMessage(resultMsg.Substring(6));
                }
                else
                {
                    mRequest.SendResponseMessage(resultMsg);
                }
                // The restart tool is started only after the reply has been sent.
                if (reset)
                {
                    RestartClientService(mRequest.env.mRootDir + "\\bin", @"DocAveAutoRestartClietservices.exe", @"AutoRestart");
                }
            }
            catch(Exception exp50)
            {
                mLog.Error("Confirm Error:"+ exp50.ToString()) ;
            }
        }

        /// <summary>
        /// Launches fileName with args and no window, using path as the working directory; the file
        /// name is relative, so finding it depends on that directory. Start failures are only
        /// logged.
        /// </summary>
        void RestartClientService(string path, string fileName, string args)
        {
            try
            {
                Process p = new Process();
                ProcessStartInfo si = new ProcessStartInfo();
                si.CreateNoWindow = true;
                si.FileName = fileName;
                si.Arguments = args;
                si.WorkingDirectory = path;
                p.StartInfo = si;
                p.Start();
            }
            catch (Exception ex)
            {
                mLog.Warn("Exception in Start Process to restart client service."+ ex.ToString());
            }
        }

		/// <summary>
		/// Writes the storage location and defLogin flag through a freshly loaded
		/// ServiceEnvironment; MainServ.env is not reloaded here. One trailing backslash is
		/// removed. For an empty location, both LastIndexOf and Length - 1 equal -1, so Substring
		/// throws and the catch logs a warning without saving anything.
		/// </summary>
		private void SaveEnvConfig( XmlElement xd )
		{
			//change VCEnv.cfg file
			try
			{
				ServiceEnvironment env = new ServiceEnvironment();
				env.initialize();
				string p_netstorepath = GetXmlAttribute(xd, "location");
				int intIndex = p_netstorepath.LastIndexOf('\\'); 
				if (intIndex == p_netstorepath.Length - 1)
				{
					p_netstorepath = p_netstorepath.Substring(0, intIndex);
				}
				// Any defLogin value other than true, ignoring case, is saved as false; an absent
				// attribute counts as such a value.
				if (xd.GetAttribute("defLogin").Equals("true", StringComparison.OrdinalIgnoreCase))
				{
					env.ChangeEnvironment("location", p_netstorepath);
					env.ChangeEnvironment("defLogin", "true");
				}
				else
				{
					env.ChangeEnvironment("location", p_netstorepath);
					env.ChangeEnvironment("defLogin", "false");
				}
			}
			catch (Exception ex)
			{
				mLog.Warn("Set EnvConfig Error: " + ex.ToString());
			}
		}


        /// <summary>
        /// Stops every running process whose name starts with DocAve and contains Browser; it is
        /// called only from AgentVerification when no full service restart follows.
        /// </summary>
        private void StopBrowserProcessers()
        {
            Process[] processes = Process.GetProcesses();
            foreach (Process p in processes)
            {
                // A process that ended after the list was taken has no name left to read: it is skipped.
                string processName;
                try { processName = p.ProcessName; } catch (InvalidOperationException) { continue; }
                if (processName.StartsWith("DocAve") && processName.Contains("Browser"))
                {
                    mLog.Info("stop browser process:{0}", p.ProcessName);
                    // A process can exit between the listing and the kill; Kill failures are
                    // logged and the loop goes on to the next process.
                    if (p.HasExited == false)
                    {
                        try
                        {
                            p.Kill();
                        }
                        catch(Exception ex)
                        {
                            mLog.Warn("The browser process:{0} can not stopped because of the following information:{1}", p.ProcessName, ex.ToString());
                        }
                    }
                }
            }
        }


        /// <summary>
        /// Either restarts IIS through AgentConfiguration, with no reply sent here, or replies with
        /// the XML that AgentConfiguration.GetUnableAgentTypeXml builds from the request. The
        /// absolute XPath needs the element to sit under a Request root of the owning document; if
        /// it is missing, the null dereference is logged with the request.
        /// </summary>
        private void ProcessAgentTypeVerificationMessage(XmlNode request)
        {
            try
            {
                XmlNode verification = request.SelectSingleNode("/Request/AgentTypeVerification");
                XmlAttribute attrRestartIIS = verification.Attributes["restartIIS"];
                if (attrRestartIIS != null && attrRestartIIS.Value.Equals("true", StringComparison.OrdinalIgnoreCase))
                {
                    AgentConfiguration config = new AgentConfiguration(request);
                    config.RestartIIS();
                }
                else
                {
                    string responseMsg = AgentConfiguration.GetUnableAgentTypeXml(mLog, request.OuterXml);
                    this.mRequest.SendResponseMessage(responseMsg);
                }
            }
            catch (Exception ex)
            {
                mLog.Warn("Error in ProcessAgentTypeVerificationMessage: " + ex.ToString() + " Request:" + request.OuterXml);
            }
        }

		/// <summary>
		/// Returns true only when the SharePoint registry entry for the configured version can be
		/// read. That entry is key 14.0 value SharePoint for SPS2010, key 12.0 value SharePoint for
		/// SPS2007, and otherwise key 6.0 value Location. A missing key or value makes OpenSubKey
		/// or GetValue return null, the next call throws, and the catch returns false.
		/// </summary>
		private bool CheckMOSS(ServiceEnvironment env)
		{
			try
			{
                string registrypath = null;
                if (env.mSPSType == ServiceEnvironment.SPSType.SPS2010)
                {
                    RegistryKey key = Registry.LocalMachine.OpenSubKey("SOFTWARE\\Microsoft\\Shared Tools\\Web Server Extensions\\14.0");
                    registrypath = key.GetValue("SharePoint").ToString();
                }
                else if (env.mSPSType == ServiceEnvironment.SPSType.SPS2007)
                {
                    RegistryKey key = Registry.LocalMachine.OpenSubKey("SOFTWARE\\Microsoft\\Shared Tools\\Web Server Extensions\\12.0");
                    registrypath = key.GetValue("SharePoint").ToString();
                }
                else
                {
                    RegistryKey key = Registry.LocalMachine.OpenSubKey("SOFTWARE\\Microsoft\\Shared Tools\\Web Server Extensions\\6.0");
                    registrypath = key.GetValue("Location").ToString();
                }

                if (registrypath == null)
                {
                    mLog.Log(JallaZa.Info, "GuiService000621", "");
                    return false;
                }
			}
			catch (Exception ex)
			{
				mLog.Log(JallaZa.Error, "GuiService000628", ex.ToString());
				return false;
			}
			return true;
		}

		/// <summary>
		/// XmlElement.GetAttribute returns an empty string for an absent attribute, so null comes
		/// back only when the call itself throws, as for a null element. Callers that compare with
		/// Equals therefore get false, not an exception, for missing attributes.
		/// </summary>
		private string GetXmlAttribute( XmlElement xd, string attr )
		{
			try
			{
				return xd.GetAttribute(attr);
			}
			catch
			{
				return null;
			}
		}

		/// <summary>
		/// Milliseconds since the Unix epoch, computed from local time, minus a fixed 28,800,000
		/// ms; used only as gatherTime in the constant WindowsInfo reply.
		/// </summary>
		private long CurrentTimeMillis()
		{
			DateTime dt1970 = new DateTime(1970, 1, 1, 0, 0, 0, 0);
			return (long)(DateTime.Now - dt1970).TotalMilliseconds - 28800000;
		}

		/// <summary>
		/// Resolves a host name and returns its first address in the order DNS gives them, or null
		/// when resolution fails or returns nothing.
		/// </summary>
		private static IPAddress GetHostAddress(string host)
		{
			IPAddress ip = null;
			try
			{
				IPAddress[] ips = Dns.GetHostAddresses(host);
				if(ips != null && ips.Length > 0)
				{
					ip = ips[0];
				}
			}
			catch(Exception)
			{
				ip = null;
			}
			return ip;
		}

		/// <summary>
		/// Answers a liveness probe that also tests a set of credentials. The password is decrypted
		/// and tried with an interactive logon; error is false only when the logon succeeds, and
		/// logonCode carries the Win32 last-error value read right after the call. If decryption or
		/// the call throws, error stays true and logonCode stays 0, and a reply is still attempted.
		/// </summary>
		private void ProcessIsAliveMessage(XmlNode xe)
		{
			string message = "The agent status is up";
            AveCrypto crypto = new AveCrypto();
			IntPtr token = IntPtr.Zero;
            string logonError = "true";
            int logonCode = 0;

			string username = string.Empty;
			string domain = string.Empty;
			string password = string.Empty;

            try
            {
                XmlElement xel = (XmlElement)xe;

                username = xel.GetAttribute("username");
                domain = xel.GetAttribute("domain");
                password = crypto.Decrypt(xel.GetAttribute("password"));

                if (LogonUser(username, domain, password, LOGON32_LOGON_INTERACTIVE, LOGON32_PROVIDER_DEFAULT, ref token) == true)
                {
                    logonError = "false";
                }

                // Read whether or not the logon succeeded, so on success it holds whatever
                // last-error value LogonUser left.
                logonCode = Marshal.GetLastWin32Error();

                
			}
            catch (Exception e)
            {
                mLog.Warn("get agent info failed :" + e.ToString());
            }
            finally
            {
                // The token is non-zero only after a successful logon, and it is closed before the
                // reply is built.
                if (token != IntPtr.Zero)
				    CloseHandle(token);
            }

            XmlElement xe1 = (XmlElement)xe;

            // When a server attribute names another machine, compared with mServerName ignoring
            // case, no reply is sent at all; an empty or missing server attribute gets a reply.
            if (xe1.HasAttribute("server"))
            {
                string name1 = xe1.GetAttribute("server");
                if (!string.IsNullOrEmpty(name1))
                {
                    if(name1.Equals(this.mRequest.env.mServerName, StringComparison.OrdinalIgnoreCase)){
                        
                            mRequest.SendResponseMessage("<Response type=\"" + mRequest.mResponseType + "\">"
                                + "<Confirmation message=\"" + message
                                + "\" error=\"" + logonError + "\" logonCode=\"" + logonCode.ToString()+ "\" >"
                                + "</Confirmation></Response>");
                        
                    }
                }
                else
                {
                    mRequest.SendResponseMessage("<Response type=\"" + mRequest.mResponseType + "\">"
                                + "<Confirmation message=\"" + message
                                + "\" error=\"" + logonError + "\" logonCode=\"" + logonCode.ToString() + "\" >"
                                + "</Confirmation></Response>");
                }
            }
            else
            {
                mRequest.SendResponseMessage("<Response type=\"" + mRequest.mResponseType + "\">"
                                + "<Confirmation message=\"" + message
                                + "\" error=\"" + logonError + "\" logonCode=\"" + logonCode.ToString() + "\" >"
                                + "</Confirmation></Response>");
            }
		}

		/// <summary>
		/// Runs iisreset.exe and blocks until it exits. The exit code is not examined, so success
		/// is reported whenever the process could be started and waited on, and failure only when
		/// that throws.
		/// </summary>
		private void ProcessIISControlMessage()
		{
			try
			{
				Process p=System.Diagnostics.Process.Start("iisreset.exe");
				p.WaitForExit();
				mRequest.SendResponseMessage("<Response type=\"" + mRequest.mResponseType + "\">"
					+ "<Confirmation message=\"resetIIS successful"
					+ "\">"
					+ "</Confirmation></Response>") ;
			}
			catch
			{
				mRequest.SendResponseMessage("<Response type=\"" + mRequest.mResponseType + "\">"
					+ "<Confirmation message=\"resetIIS failed"
					+ "\">"
					+ "</Confirmation></Response>") ;
			}
		}

		/// <summary>
		/// Send messages.
		/// </summary>
		/// <param name="message">String.</param>
		/// <returns>int.</returns>
		private int SendMessages(string message, string mServername, int mPort)
		{   
			// Opens a separate connection to the manager for one message and closes it again.
			// Returns 0 after sending, and -1 when the port is not positive, the server is null,
			// or connecting or sending throws.
			if (mPort <= 0 || mServername == null)
			{ 
				return -1;
			}

			AveNetwork network = null;
			try
			{
				network = AveNetwork.Connect(mServername, mPort);
				network.SendMessage(message);
				return 0;
			}
			catch (Exception e)
			{
				mLog.Log(JallaZa.Warn, "GuiService000685", e.Message, e.StackTrace);
				return -1;
			}
			finally
			{
				if (network != null)
					network.Shutdown();
			}
		}


		/// <summary>
		/// Gets the agent host.
		/// </summary>
		/// <returns>string.</returns>
		private string GetAgentHost()
		{
			// Reads agentName from the root element of VCEnv.cfg; an empty string is returned when
			// the file or the attribute is missing.
			string agentHost = string.Empty;
			try
			{
				XmlDocument doc = new XmlDocument();
				doc.Load(mRequest.env.mRootDir + "\\data\\VCEnv.cfg");
				XmlElement root = doc.DocumentElement;
				agentHost = root.Attributes["agentName"].Value;
			}
			catch (Exception exc)
			{
				mLog.Log(JallaZa.Error, exc, "SPService-GetAgentHost", exc.ToString());
			}
			return agentHost;
		}

        /// <summary>
        /// GetSPVersionInSQL
        /// </summary>
        private bool GetSPVersionInSQL(ref string reqxml)
        {
            // Decides whether a farm runs SharePoint 2010 by querying its configuration database.
            // Connection data comes from the Items element of reqxml: SQL authentication when
            // dbUser is non-empty, integrated security otherwise. On a version starting with 14,
            // agentType is copied to agentType2010 on the root and reqxml is replaced through ref.
            // Other versions and any exception return false and leave reqxml unchanged.
            try
            {
                XmlDocument req = new XmlDocument();
                req.LoadXml(reqxml);

                XmlNode item = req.GetElementsByTagName("Items")[0];
                string dbServer = item.Attributes["dbServer"].Value;
                string dbUser = item.Attributes["dbUser"].Value;
                string dbPassword = item.Attributes["dbPassword"].Value;

                SqlConnectionStringBuilder connectionStringBuilder = new SqlConnectionStringBuilder();
                connectionStringBuilder.ApplicationName = "Windows SharePoint Services";
                connectionStringBuilder.DataSource = dbServer;
                connectionStringBuilder.InitialCatalog = "SharePoint_Config";
                if (!string.IsNullOrEmpty(dbUser))
                {
                    connectionStringBuilder.UserID = dbUser;
                    connectionStringBuilder.Password = dbPassword;
                }
                else
                {
                    connectionStringBuilder.IntegratedSecurity = true;
                }

                using (SqlConnection conn = new SqlConnection(connectionStringBuilder.ConnectionString))
                {
                    conn.Open();
                    using (SqlCommand cmd = conn.CreateCommand())
                    {
                        cmd.CommandText = "select Version from Versions where VersionId=@id";
                        // Convert.ToString turns a missing row or DBNull into text that cannot
                        // start with 14, so those cases return false.
                        cmd.Parameters.AddWithValue("@id", Guid.Empty);
                        string spVersion = Convert.ToString(cmd.ExecuteScalar());
                        if (spVersion.StartsWith(@"14"))
                        {
                            // Example: a root with agentType="512" gains agentType2010="512", the
                            // attribute name that PreProcessSP2010Message checks.
                            req.DocumentElement.SetAttribute("agentType2010", req.DocumentElement.Attributes["agentType"].Value);
                            reqxml = req.OuterXml;
                            return true;
                        }
                        else
                        {
                            return false;
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                mLog.Error("Error ocurred while GetSPVersionInSQL", ex.ToString());
                return false;
            }
        }

        /// <summary>
        /// GetSPVersionFromLocal
        /// </summary>
        private bool GetSPVersionFromLocal(ref string reqxml)
        {
            // Same check as GetSPVersionInSQL, but against the database server on the local
            // machine's loopback address with integrated security, so no Items element is needed.
            try
            {
                XmlDocument req = new XmlDocument();
                req.LoadXml(reqxml);

                SqlConnectionStringBuilder connectionStringBuilder = new SqlConnectionStringBuilder();
                connectionStringBuilder.ApplicationName = "Windows SharePoint Services";
                connectionStringBuilder.DataSource = "127.0.0.1";
                connectionStringBuilder.InitialCatalog = "SharePoint_Config";
                connectionStringBuilder.IntegratedSecurity = true;

                using (SqlConnection conn = new SqlConnection(connectionStringBuilder.ConnectionString))
                {
                    conn.Open();
                    using (SqlCommand cmd = conn.CreateCommand())
                    {
                        cmd.CommandText = "select Version from Versions where VersionId=@id";
                        cmd.Parameters.AddWithValue("@id", Guid.Empty);
                        string spVersion = Convert.ToString(cmd.ExecuteScalar());
                        if (spVersion.StartsWith(@"14"))
                        {
                            req.DocumentElement.SetAttribute("agentType2010", req.DocumentElement.Attributes["agentType"].Value);
                            reqxml = req.OuterXml;
                            return true;
                        }
                        else
                        {
                            return false;
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                mLog.Error("Error ocurred while GetSPVersionInSQL,Message:" + reqxml, ex.ToString());
                return false;
            }
        }

        /// <summary>
        /// Replies with the CI patch ids that belong to the agent's current version. The first line
        /// of version.txt is the agent version. Each line of CIVersion is split around Version:, CI
        /// and Type:, and its CI part is kept when its version equals the agent version, ignoring
        /// case. Example: the line Version: 6.5 CI12 Type: x gives version 6.5 and id CI12, so with
        /// agent version 6.5 the reply carries ciVersion="CI12;".
        /// </summary>
        private void ProcessCIPatchInfoMessage()
        {
            string agentVersion = "";
            string ciVersion = "";
            try
            {
                if (File.Exists(MainServ.env.mRootDataDir + "\\version.txt"))
                {
                    StreamReader myReader = null;
                    try
                    {
                        myReader = new StreamReader(MainServ.env.mRootDataDir + "\\version.txt", Encoding.UTF8);
                        agentVersion = myReader.ReadLine();
                    }
                    catch { }
                    finally
                    {
                        if (myReader != null)
                        {
                            myReader.Close();
                        }
                    }
                }
            }
            catch { }
            if (File.Exists(MainServ.env.mRootDataDir + "\\CIVersion"))
            {
                StreamReader reader = null;
                try
                {
                    reader = new StreamReader(MainServ.env.mRootDataDir + "\\CIVersion");

                    // A line lacking Type: or CI makes the Substring arithmetic throw; the empty
                    // catch then ends the reading, keeping the ids found so far.
                    while (!reader.EndOfStream)
                    {
                        string s = reader.ReadLine();
                        string s1 = s.Substring(0, s.IndexOf("Type:")).Trim();
                        string s2 = s1.Substring(s1.IndexOf("CI"));
                        string s3 = s.Substring(0, s.IndexOf("CI")).Trim();
                        string s4 = s3.Substring(s3.IndexOf("Version:") + "Version:".Length).Trim();

                        if (s4.Equals(agentVersion, StringComparison.OrdinalIgnoreCase))
                        {
                            ciVersion = ciVersion + s2 + ";";
                        }
                    }
                }
                catch { }
                finally
                {
                    if (reader != null)
                    {
                        reader.Close();
                    }
                }
            }

            // Each matching id is followed by a semicolon, and with no match the ciVersion
            // attribute is empty.
            string resXml = "<Response><AgentCIPatchInfo ciVersion=\"" + ciVersion + "\"/></Response>";
            mRequest.SendResponseMessage(resXml);
        }


        /// <summary>
        /// Monitor Patch
        /// </summary>
        /// <param name="xd">XmlElement</param>
        private void ProcessPatchMessage(XmlElement xd)
        {
            // A PatchRequest whose first child is ResetIISRequest only resets IIS. With resetIIS=1
            // it runs iisreset and replies type 78: message true on exit code 0, false otherwise,
            // naming the host from VCEnv.cfg. With any other value, or with no attribute, it
            // returns without a reply.
            if (xd.HasChildNodes && xd.FirstChild.Name.Equals("ResetIISRequest", StringComparison.OrdinalIgnoreCase))
            {
                if (xd.FirstChild.Attributes["resetIIS"] != null)
                {
                    string resetIIS = xd.FirstChild.Attributes["resetIIS"].Value;

                    string agentHost = GetAgentHost();//in security, must get agent host from VCEnv.cfg file.

                    if (resetIIS.Equals("1", StringComparison.OrdinalIgnoreCase))
                    {
                        try
                        {
                            string result = "<Response type=\"78\">" +
                                            "<IISResetResponse message=\"true\" host=\"" + agentHost + "\" />" +
                                            "</Response> ";
                            string cmdError = "<Response type=\"78\">" +
                                           "<IISResetResponse message=\"false\" host=\"" + agentHost + "\" />" +
                                           "</Response> ";
                            if (resetIIS.Equals("1", StringComparison.OrdinalIgnoreCase))
                            {
                                Process iisPro = Process.Start("iisreset.exe");
                                iisPro.WaitForExit();
                                if (iisPro.ExitCode == 0)
                                {
                                    mRequest.SendResponseMessage(result);
                                    mLog.Log(JallaZa.Info, "ResetIISAction", "IIS Reset successfully");
                                }
                                else
                                {
                                    mRequest.SendResponseMessage(cmdError);
                                    mLog.Log(JallaZa.Error, "ResetIISAction778", "IIS Reset failed");
                                }
                                iisPro.Close();
                            }
                        }
                        catch (Exception ex)
                        {
                            mLog.Log(JallaZa.Warn, ex, "ResetIIsError", ex.StackTrace);
                        }
                    }
                }

                return;
            }

            // From here the request is a real patch: the start confirmation goes out first, then
            // DownloadFile reads the patch bytes from the same connection.
            mRequest.SendResponseMessage("<Response type=\"" + mRequest.mResponseType + "\">"
			+ "<Confirmation message=\"Client patch start.TCP Socket\">"
			+ "</Confirmation></Response>") ;

            // The first child carries fileURL, serialNo, domain, userName and an encrypted
            // password.
            XmlElement xe = (XmlElement)xd.FirstChild;
            //get the patch url,account domain and password from request message
            string url = xe.GetAttribute("fileURL");
            string serialNo = xe.GetAttribute("serialNo");
            string domain = xe.GetAttribute("domain");
            string username = xe.GetAttribute("userName");
            string password = xe.GetAttribute("password");

            string localFile = mRequest.env.mRootDir + "\\data\\" + "patch.zip";

            string newversion = string.Empty;
            //get the client current version
            string oldversion = string.Empty;
            // The current version is read before anything else. If version.txt is missing, the
            // exception leaves this method and ProcessMessage reports it to the caller, with no
            // notice sent to the manager.
            StreamReader readversion = new StreamReader(mRequest.env.mRootDir + "\\data\\" + "version.txt", Encoding.UTF8);
            try
            {
                oldversion = readversion.ReadLine();
            }
            finally
            {
                if (readversion != null)
                {
                    readversion.Dispose();
                }
            }

            if (url != null)
            {
                try
                {
                    //patch download and unzip
                    if (DownloadFile(localFile) == true)
                    {
                        if (mLog.IsDebugEnabled)
                        {
                            mLog.Log(JallaZa.Info, "GuiService000718", "");
                        }

                        // The patch is unpacked into data\curversion\, from which the new
                        // version.txt and the patch executable are both taken.
                        string[] zip = new string[2];
                        zip[0] = mRequest.env.mRootDir + "\\data\\" + "patch.zip";
                        zip[1] = mRequest.env.mRootDir + "\\data\\" + "curversion" + "\\";
                        UnZipClass unZipFile = new UnZipClass();
                        unZipFile.UnZip(zip);

                        if (mLog.IsDebugEnabled)
                        {
                            mLog.Log(JallaZa.Info, "GuiService000727", "");
                        }

                        //get the client new version
                        StreamReader sr = new StreamReader(mRequest.env.mRootDir + "\\data\\curversion\\version.txt", Encoding.UTF8);
                        try
                        {
                            newversion = sr.ReadLine();
                        }
                        finally
                        {
                            if (sr != null)
                            {
                                sr.Dispose();
                            }
                        }

                        // If agent[DocAve, DocAve Livelink], copy DocPelriTix.exe
                        string cpatch = "DocPelriTix.exe";
                        // DocAveBrocadeSX installations use StorageXCPatch.exe and all others
                        // DocPelriTix.exe; any older copy in data is deleted first because
                        // File.Copy without the overwrite flag throws on an existing target.
                        if (this.mRequest.env.mProductEvent.Equals("DocAveBrocadeSX", StringComparison.OrdinalIgnoreCase))
                        {
                            cpatch = "StorageXCPatch.exe";
                        }
                        if (File.Exists(mRequest.env.mRootDir + "\\data\\" + cpatch))
                        {
                            File.Delete(mRequest.env.mRootDir + "\\data\\" + cpatch);
                        }

                        File.Copy(mRequest.env.mRootDir + "\\data\\" + "curversion" + "\\" + cpatch,
                                  mRequest.env.mRootDir + "\\data\\" + cpatch);

                        // The patcher receives one quoted argument joining the root directory and
                        // the serial number with a question mark, for example "C:\Root?42".
                        string arg = "\"" + mRequest.env.mRootDir + "?" + serialNo + "\"";

                        AveCrypto crypto = new AveCrypto();

                        // The first attempt runs the patcher under the request's account, with the
                        // SP2007Arch Config folder passed to StartProcess; if that throws, a
                        // second attempt runs it without an account. Only when both fail is the
                        // failure reported and the downloaded files removed.
                        StartProcess AnyPro = new StartProcess(domain, username, crypto.Decrypt(password), null,
                                                               mRequest.env.mRootDir + "\\bin\\SP2007Arch\\Config\\");
                        try
                        {
                            AnyPro.Start(mRequest.env.mRootDir + "\\data\\" + cpatch, arg);
                        }
                        catch
                        {
                            StartProcess AnyPro1 = new StartProcess(null, null, null, null,
                                                                    mRequest.env.mRootDir + "\\bin\\SP2007Arch\\Config\\");

                            try
                            {
                                AnyPro1.Start(mRequest.env.mRootDir + "\\data\\" + cpatch, arg);
                            }
                            catch (Exception ex)
                            {
                                mLog.Log(JallaZa.Info, "GuiService000752",
                                              ex.StackTrace, ex.Message);
                                mRequest.SendResponseMessage("<Response type=\"161\">"
                                    + "<Confirmation message=\"An error occurred while verifying the account information.\">"
                                    + "</Confirmation></Response>");
                                // The manager notice reports the old version as newVersion when no
                                // new version could be read.
                                if (newversion == string.Empty)
                                {
                                    SendMessages("<Request type=\"161\">"
                                        + "<PatchAgentResponse serialNo=\"" + serialNo
                                        + "\" message=\"Patch is failed.NewVersion is null.\""
                                        + " oldVersion=\"" + oldversion + "\""
                                        + " newVersion=\"" + oldversion + "\" />"
                                        + "</Request>", mRequest.env.mServerName, mRequest.env.mPort);
                                }
                                else
                                {
                                    SendMessages("<Request type=\"161\">"
                                        + "<PatchAgentResponse serialNo=\"" + serialNo
                                        + "\" message=\"An error occurred while verifying the account information.\""
                                        + " oldVersion=\"" + oldversion + "\""
                                        + " newVersion=\"" + newversion + "\" />"
                                        + "</Request>", mRequest.env.mServerName, mRequest.env.mPort);
                                }

                                // Cleanup removes the zip, the unpacked folder and both possible
                                // patcher copies, whichever product is installed.
                                if (File.Exists(mRequest.env.mRootDir + "\\data\\" + "patch.zip"))
                                {
                                    File.Delete(mRequest.env.mRootDir + "\\data\\" + "patch.zip");
                                }
                                if (Directory.Exists(mRequest.env.mRootDir + "\\data\\" + "curversion"))
                                {
                                    Directory.Delete(mRequest.env.mRootDir + "\\data\\" + "curversion", true);
                                }
                                if (File.Exists(mRequest.env.mRootDir + "\\data\\DocPelriTix.exe"))
                                {
                                    File.Delete(mRequest.env.mRootDir + "\\data\\DocPelriTix.exe");
                                }
                                if (File.Exists(mRequest.env.mRootDir + "\\data\\StorageXCPatch.exe"))
                                {
                                    File.Delete(mRequest.env.mRootDir + "\\data\\StorageXCPatch.exe");
                                }
                            }
                        }
                        if (mLog.IsDebugEnabled)
                        {
                            mLog.Log(JallaZa.Info, "GuiService000741", "");
                        }
                    }
                    else
                    {
                        // A failed or short download is reported both on this connection and to
                        // the manager, with newVersion equal to oldVersion.
                        mRequest.SendResponseMessage("<Response type=\"161\">"
                        + "<Confirmation message=\"Patch is failed.Download patch error.\">"
                        + "</Confirmation></Response>");
                        SendMessages("<Request type=\"161\">"
                             + "<PatchAgentResponse serialNo=\"" + serialNo
                             + "\" message=\"Patch is failed.Download patch error.\""
                             + " oldVersion=\"" + oldversion + "\""
                             + " newVersion=\"" + oldversion + "\" />"
                             + "</Request>", mRequest.env.mServerName, mRequest.env.mPort);
                    }
                }
                catch (Exception ex)
                {
                    // Any other failure in download, unpack or copy is reported with the exception
                    // text, followed by the same cleanup as a failed launch.
                    mLog.Log(JallaZa.Info, "GuiService000752",
                                  ex.StackTrace, ex.Message);
                    mRequest.SendResponseMessage("<Response type=\"161\">"
                        + "<Confirmation message=\"" + ex.Message + "\">"
                        + "</Confirmation></Response>");
                    if (newversion == string.Empty)
                    {
                        SendMessages("<Request type=\"161\">"
                            + "<PatchAgentResponse serialNo=\"" + serialNo
                            + "\" message=\"Patch is failed.NewVersion is null.\""
                            + " oldVersion=\"" + oldversion + "\""
                            + " newVersion=\"" + oldversion + "\" />"
                            + "</Request>", mRequest.env.mServerName, mRequest.env.mPort);
                    }
                    else
                    {
                        SendMessages("<Request type=\"161\">"
                            + "<PatchAgentResponse serialNo=\"" + serialNo
                            + "\" message=\"" + ex.Message + "\""
                            + " oldVersion=\"" + oldversion + "\""
                            + " newVersion=\"" + newversion + "\" />"
                            + "</Request>", mRequest.env.mServerName, mRequest.env.mPort);
                    }
                    if (File.Exists(mRequest.env.mRootDir + "\\data\\" + "patch.zip"))
                    {
                        File.Delete(mRequest.env.mRootDir + "\\data\\" + "patch.zip");
                    }
                    if (Directory.Exists(mRequest.env.mRootDir + "\\data\\" + "curversion"))
                    {
                        Directory.Delete(mRequest.env.mRootDir + "\\data\\" + "curversion", true);
                    }
                    if (File.Exists(mRequest.env.mRootDir + "\\data\\DocPelriTix.exe"))
                    {
                        File.Delete(mRequest.env.mRootDir + "\\data\\DocPelriTix.exe");
                    }
                    if (File.Exists(mRequest.env.mRootDir + "\\data\\StorageXCPatch.exe"))
                    {
                        File.Delete(mRequest.env.mRootDir + "\\data\\StorageXCPatch.exe");
                    }
                }
            }
            else
            {
                mRequest.SendResponseMessage("<Response type=\"161\">"
                + "<Confirmation message=\"Patch is failed.Because the appointed patch is not exist.\">"
                + "</Confirmation></Response>");
                SendMessages("<Request type=\"161\">"
                     + "<PatchAgentResponse serialNo=\"" + serialNo
                     + "\" message=\"Patch is failed.Because the appointed patch is not exist.\""
                     + " oldVersion=\"" + oldversion + "\""
                     + " newVersion=\"" + oldversion + "\" />"
                     + "</Request>", mRequest.env.mServerName, mRequest.env.mPort);
            }
        }

        /// <summary>
	    /// Receives patch from the manager.
	    /// </summary>
	    /// <param name="localFile">String,the patch file location and name in the client.</param>
	    /// <returns>Boolean</returns>
	    private bool DownloadFile(string localFile)
	    {
		    // Receives a patch on the current connection into localFile, replacing any existing
		    // file. The stream starts with a 4-byte length read little-endian, then the body is
		    // read in 64 KB chunks until that many bytes have arrived, and the received count is
		    // confirmed to the sender. Returns false on a short header, an early end of data or
		    // any exception, leaving the partial file in place.
		    FileStream fileWriter = null;

		    try
		    {
			    fileWriter = new FileStream(localFile, FileMode.Create, FileAccess.Write);

			    int totalLength = 0;

			    byte[] buffer1 = new byte[4];
                int nReadBytes = mRequest.mNetwork.ReceiveBinary(buffer1, 0, 4);
                
                if(nReadBytes < 4) {
				    mLog.Log(JallaZa.Error, "GuiService000795", "");
                    return false;
			    }

			    // Builds the length from buffer1[3] down to buffer1[0], so the last byte is the
			    // most significant. Example: bytes 10 27 00 00 give 0x2710, which is 10000 bytes.
			    for (int i = 3; i >= 0; i--)
			    {
				    totalLength <<= 8;
				    totalLength += buffer1[i];
			    }
			    if (mLog.IsDebugEnabled == true)
			    {
				    mLog.Log(JallaZa.Info, "GuiService000803", totalLength.ToString());
			    }

                byte[] buffer2 = new byte[65536];
			    int count2 = 0;

			    int totalReceived = 0;

			    while (totalReceived < totalLength)
			    {
				    count2 = mRequest.mNetwork.ReceiveBinary(buffer2, 0, 65536);

				    totalReceived += count2;

				    // A zero-byte read before the expected total counts as a closed connection and
				    // fails the download.
				    if (count2 == 0 && totalReceived < totalLength)
				    {
					    mLog.Log(JallaZa.Error, "GuiService000814",
										count2.ToString(), totalLength.ToString());
					    return false;
				    }
				    fileWriter.Write(buffer2, 0, count2);
			    }

			    mRequest.SendResponseMessage("<Response type=\"" + mRequest.mResponseType + "\">"
				    + "<Confirmation message=\"" + totalReceived
				    + "\">"
				    + "</Confirmation></Response>") ;
		    }
		    catch (Exception ex)
		    {
			    mLog.Log(JallaZa.Error, "GuiService000824",
								    ex.StackTrace, ex.Message);
			    return false;
		    }
		    finally
		    {
			    if (fileWriter != null)
			    {
				    fileWriter.Close();
			    }
		    }
		    return true;
	    }

        /// <summary>
	    /// Downlinks the file.
	    /// </summary>
	    /// <param name="remotefile">remote File.</param>
	    /// <param name="localfile">local file.</param>
	    private bool Download_File(string remotefile,string localfile)
	    {
		    bool result = true;
		    Stream NS = null;
		    FileStream fs = null;
		    try
		    {
			    if(	remotefile.IndexOf("http://", StringComparison.OrdinalIgnoreCase) == -1)
			    {
				    remotefile="http://"+remotefile;
			    }
			    HttpWebRequest imagereq = (HttpWebRequest) WebRequest.Create(remotefile);
			
			    HttpWebResponse response =(HttpWebResponse) imagereq.GetResponse();
			
			    NS =  response.GetResponseStream();
			    int FileSize =(int)response.ContentLength;
			
			    fs = new FileStream(localfile, FileMode.OpenOrCreate, FileAccess.Write);
                int bufferSize = 1024;
			    byte[] B = new byte[1025];
			
			    int size=0;

			    while((size =NS.Read(B,0,bufferSize))>0)
			    {
				    fs.Write(B,0,size);
			    }
		    }   
		    catch(Exception)
		    {
			    result = false;
		    }
		    finally
		    {
			    if(NS!=null)
			    {
				    NS.Close();
			    }
			    if(fs!=null)
			    {
				    fs.Close();
			    }
		    }
		    return result;
	    }

        /// <summary>
        /// Initialize JobLog page type
        /// </summary>
        private static Hashtable InitJobLogType()
        {
            // Maps two-letter job id prefixes to the log type sent in killprocess failure reports.
            // Prefixes not listed get 12 there, and the MD prefix also switches the report to a
            // fixed agent type.
            Hashtable tmp = new Hashtable();
            tmp.Add("UC", "3");
            tmp.Add("ED", "3");
            tmp.Add("RS", "22");
            tmp.Add("CI", "22");
            tmp.Add("NI", "22");
            tmp.Add("CS", "22");
            tmp.Add("CD", "22");
            tmp.Add("CT", "22");
            tmp.Add("FE", "32");
            tmp.Add("FR", "42");
            tmp.Add("SA", "22");
            tmp.Add("SR", "22");
            tmp.Add("MD", "12");
            return tmp;
        }

        /// <summary>
        /// Stopping the process of active job.
        /// </summary>
        private int killprocess()
        {
            // Kills the processes listed in ActiveProcess.cfg and tells the manager their jobs
            // failed. Each line is tab-separated: process name, process id, and optionally agent
            // type and job id. Returns 1 after the whole file was processed, and 0 if opening or
            // reading it, or looking up a process id, throws; that also stops work on the
            // remaining lines.
            StreamReader reader = null;
            try
            {
                string path = mRequest.env.mRootDir + "\\data\\ActiveProcess.cfg";
                reader = File.OpenText(path);
                try
                {
                    string s;
                    string[] arr;
                    bool hasLogAttribute = false;
                    while ((s = reader.ReadLine()) != null)
                    {
                        arr = s.Split('\t');
                        // Lines with more than two fields get a failure report; a line with
                        // exactly three fields throws on arr[3], and the empty catch swallows that
                        // before the kill step.
                        hasLogAttribute = arr.Length > 2;
                        if (hasLogAttribute)
                        { //post failure message
                            try
                            {
                                string agentType = "";
                                string jobid = "";
                                string logtype = "";
                                agentType = arr[2].ToString();
                                jobid = arr[3].ToString();

                                // No report is sent when the agent type starts with 2147483648L or
                                // the job id is empty. Example: job id rs0001 gives prefix RS and
                                // log type 22, and a type-14 request with message Failed goes to
                                // the manager.
                                if (!agentType.StartsWith("2147483648L", StringComparison.OrdinalIgnoreCase)
                                    && !jobid.Equals("", StringComparison.OrdinalIgnoreCase))
                                {
                                    logtype = string.Empty;
                                    string jobtype = jobid.Substring(0, 2);
                                    jobtype = jobtype.ToUpper();
                                    if (mJobLogType.Contains(jobtype))
                                    {
                                        logtype = mJobLogType[jobtype].ToString();
                                    }
                                    else
                                    {
                                        logtype = "12";
                                    }

                                    string message = "<Request type=\"14\" agentType=\"" + arr[2].ToString() + "\">"
                                        + "<Log type=\"" + logtype + "\" agent=\"" + mRequest.env.mMyFullName + "\" jobId=\"" + jobid
                                        + "\" message=\"Failed\" /></Request>";

                                    if (jobtype.Equals("MD", StringComparison.OrdinalIgnoreCase))
                                    {
                                        message = "<Request type=\"14\" agentType=\"8388608\">"
                                            + "<Log type=\"" + logtype + "\" agent=\"" + mRequest.env.mMyFullName + "\" jobId=\"" + jobid
                                            + "\" message=\"Failed\" /></Request>";
                                    }

                                    SendMessages(message, mRequest.env.mServerName, mRequest.env.mPort);
                                }
                            }
                            catch { }
                        }

                        // Process.GetProcessById throws when the id no longer runs, which the
                        // outer catch turns into 0. The process is killed only when its current
                        // name matches the recorded one, so an id now held by a differently named
                        // program is left alone.
                        Process p = Process.GetProcessById(int.Parse(arr[1]));

                        if (p.ProcessName == arr[0].ToString())
                        {
                            try
                            {
                                p.Kill();
                            }
                            catch (Exception ex)
                            {
                                mLog.Log(JallaZa.Info, "GuiService000852",
                                ex.Message, ex.StackTrace);
                            }
                        }
                    }
                    return 1;
                }
                catch
                {
                    return 0;
                }
            }
            catch
            {
                return 0;
            }
            finally
            {
                if (reader != null)
                {
                    reader.Close();
                }
            }
        }

		/// <summary>
		/// To get the total space,free space and using space of every disk of a speciefied host.
		/// </summary>
		/// <param name="domain">Sting.</param>
		/// <param name="user">Sting.</param>
		/// <param name="password">Sting.</param>
		/// <returns>an string array,the information of the disk and their spaces.</returns>
		public string[] GetSizeForWMI(string domain, string user, string password, string path)
		{
			// Returns total, free and used space in GB, each with one decimal and a dot separator,
			// for the disk behind path; all three stay 0 on any failure. Example: Size
			// 107374182400 and FreeSpace 32212254720 give 100.0, 30.0 and 70.0.
			string[] strcollection = { "0", "0", "0" };
            try
            {
                // A UNC path that points back at this machine, through one of its addresses, its
                // IPv6-literal name or its host name, is reduced to the share name and passed to
                // GlobalCounter.GetDriveName. The first match ends the loop.
                string hostName = Dns.GetHostName();
                IPHostEntry IPInfo = Dns.GetHostEntry(hostName);
                foreach (IPAddress IP in IPInfo.AddressList)
                {
                    if (path.StartsWith(@"\\" + IP.ToString(), StringComparison.OrdinalIgnoreCase))
                    {
                        path = path.Replace(@"\\" + IP.ToString() + @"\", "");
                        if (path.Contains(@"\"))
                        {
                            path = path.Substring(0, path.IndexOf(@"\"));
                        }
                        path = GlobalCounter.GetDriveName(path);
                        break;
                    }
                    if (path.StartsWith(@"\\" + IP.ToString().Replace(":", "-"), StringComparison.OrdinalIgnoreCase))
                    {
                        // IPv6 addresses appear in UNC names with colons replaced by dashes and an
                        // ipv6-literal.net suffix; that whole server part is removed here along
                        // with the leading backslashes.
                        path = path.Replace(@"\\" + IP.ToString().Replace(":", "-") + ".ipv6-literal.net\\", "");
                        if (path.Contains(@"\"))
                        {
                            path = path.Substring(0, path.IndexOf(@"\"));
                        }
                        path = GlobalCounter.GetDriveName(path);
                        break;
                    }
                    if (path.StartsWith(@"\\" + hostName, StringComparison.OrdinalIgnoreCase))
                    {
                        string hostName2 = @"\\" + hostName;
                        // If the next backslash does not come right after the host name, as when
                        // the server name is longer than this host's, everything up to that
                        // backslash is dropped. Otherwise the lowercased \\host\ prefix is
                        // removed, which also lowercases the rest of the path.
                        if (path.IndexOf(@"\", 2) != hostName2.Length) path = path.Substring(path.IndexOf(@"\", 2) + 1);
                        else
                        {
                            path = path.ToLower();
                            hostName = hostName.ToLower();
                            path = path.Replace(@"\\" + hostName + @"\", "");
                        }
                        if (path.Contains(@"\"))
                        {
                            path = path.Substring(0, path.IndexOf(@"\"));
                        }
                        path = GlobalCounter.GetDriveName(path);
                        break;
                    }
                }

                ManagementObjectSearcher moSearch = null;
                ManagementPath moPath = null;
                ManagementScope moScope = null;
                ConnectionOptions conOptions = new ConnectionOptions();
                if (domain == "" || domain == null)
                    conOptions.Username = user;
                else
                    conOptions.Username = domain + "\\" + user;

                conOptions.Password = password;

                string driveName = string.Empty;
                string unc = string.Empty;
                ObjectQuery scopeQuery = new ObjectQuery("SELECT * FROM Win32_logicaldisk");
                // A path containing a drive letter followed by :\ queries the local WMI without
                // credentials. Any other path is treated as \\server\share... and queries WMI on
                // that server with the given account.
                if (path.IndexOf(@":\") > 0)
                {
                    driveName = path.Substring(0, path.IndexOf(@":\")).ToUpper();
                    unc = "";
                    moSearch = new ManagementObjectSearcher(scopeQuery);
                }
                else
                {
                    // The server part ends at the first backslash at index 5 or later:
                    // \\srv01\share\dir gives unc \\srv01, and SHARE is cut from the remainder
                    // before GetDriveName maps it with the account.
                    unc = path.Substring(0, path.IndexOf(@"\", 5));
                    driveName = path.Substring(unc.Length + 1).ToUpper();
                    if (driveName.IndexOf(@"\") > 0)
                    {
                        driveName = driveName.Substring(0, driveName.IndexOf(@"\"));
                        driveName = GlobalCounter.GetDriveName(driveName, domain, user, password, unc);
                    }
                    else driveName = GlobalCounter.GetDriveName(driveName, domain, user, password, unc);

                    moPath = new ManagementPath(unc + @"\root\cimv2");
                    moScope = new ManagementScope(moPath, conOptions);
                    moSearch = new ManagementObjectSearcher(moScope, scopeQuery);
                }

                ManagementObjectCollection moColl = moSearch.Get();
                ManagementObject mo1 = null;
                foreach (ManagementObject mo in moColl)
                {
                    // WMI relative paths look like Win32_LogicalDisk.DeviceID="C:", so the single
                    // character after the first quote is compared with driveName. If no disk
                    // matches, mo1 stays null and the size read throws into the catch.
                    if (mo.Path.RelativePath.Substring(mo.Path.RelativePath.IndexOf("\"") + 1, 1).
                        Equals(driveName, StringComparison.OrdinalIgnoreCase))
                    {
                        mo1 = mo;
                        break;
                    }
                }
                long size = Convert.ToInt64(mo1["Size"]);
                long freespace = Convert.ToInt64(mo1["FreeSpace"]);
                strcollection[0] = ((double)( (double)size / 1024 / 1024 / 1024)).ToString("0.0");
                // Commas are replaced so that cultures with a decimal comma still produce 12.5
                // rather than 12,5.
                strcollection[0] = strcollection[0].Replace(",", ".");
                strcollection[1] = ((double)( (double)freespace / 1024 / 1024 / 1024)).ToString("0.0");
                strcollection[1] = strcollection[1].Replace(",", ".");
                // Used space is computed from the already rounded totals, parsed back with the
                // current culture.
                strcollection[2] = (Convert.ToDouble(strcollection[0]) - Convert.ToDouble(strcollection[1])).ToString("0.0");
                strcollection[2] = strcollection[2].Replace(",", ".");

                return strcollection;
            }
            catch (Exception e)
            {
                mLog.Error(e.Message + e.StackTrace);
                return strcollection;
            }
		}

        /// <summary>
        /// Matrix ODBC Process.
        /// </summary>
        private void ProcessBIDataSizeMessage(XmlNode xe)
        {
            // Replies at once by echoing the second child. Then it runs DocNorveRa.exe -s under
            // the account named by the first child's userInfoId, passing the echoed XML and a new
            // job folder, and waits for it. The text of xml.txt from that folder goes to the
            // manager on a new connection, wrapped in a Request. Double quotes in the XML become
            // ^&^& so it fits in one quoted argument.
            string reqmsg = xe.ChildNodes[1].OuterXml;
            string result = "<Response type=\"" + mRequest.mResponseType + "\">" + reqmsg + "</Response>";

            mRequest.SendResponseMessage(result);

            //process and send response
            bool isDebug = true;

            string root = MainServ.env.mRootDir;
            string path = @"jobs\Batch\";
            string jobid = Guid.NewGuid().ToString();
            string actionFolder = Path.Combine(root, path + jobid);
            if (!Directory.Exists(actionFolder))
            {
                Directory.CreateDirectory(actionFolder);
            }

            string userInfo = xe.ChildNodes[0].Attributes["userInfoId"].Value;
            string odbcStr = reqmsg;
            odbcStr = odbcStr.Replace("\"", "^&^&");

            AveCrypto acrypto = new AveCrypto();
            AgentAccountInfo agentAccountInfo = AveGetUser.GetUserInfo(userInfo);

            if (agentAccountInfo == null)
            {
                mLog.Error("error in Matrix ProcessBIDataSizeMessage: cannot get the user info");
            }

            string domain = agentAccountInfo.mDomain;
            string username = agentAccountInfo.mUser;
            string decryptPwd = acrypto.Decrypt(agentAccountInfo.mPassword);
            string processory = MainServ.env.mRootDir + "\\bin\\DocNorveRa.exe";
            string parameters = "-s " + "\"" + odbcStr + "\"" + " " + "\"" + actionFolder + "\"";
            Process pro = null;
            try
            {
                StartProcess anyPro = new StartProcess(domain, username, decryptPwd, null, null);
                pro = new Process();
                pro = anyPro.Start(processory, parameters);
                pro.WaitForExit();

                // If launching or reading fails, result still holds the echo built above, and that
                // is what gets forwarded to the manager.
                StreamReader sr = new StreamReader(actionFolder + "\\xml.txt");
                result = sr.ReadToEnd();
                mLog.Info("matrix: result:" + result);
                sr.Close();
            }
            catch (Exception ex)
            {
                mLog.Log(JallaZa.Warn, "GuiService1115", ex.ToString());
                if (pro != null)
                {
                    pro.Close();
                }
            }

            // The client connection is closed and mRequest.mNetwork is replaced with a connection
            // to the manager, so the reply below and Run's final Shutdown use that new connection.
            this.mRequest.mNetwork.Shutdown();
            this.mRequest.mNetwork = AveNetwork.Connect(MainServ.env.mServerName, MainServ.env.mPort);
            result = "<Request type=\"" + mRequest.mResponseType + "\">" + result + "</Request>";
            mRequest.SendResponseMessage(result);

            // The flag is set to true above, so the job folder is deleted after every run; delete
            // failures are ignored.
            if (isDebug == true)
            {
                try
                {
                    Directory.Delete(actionFolder, true);
                }
                catch { };
            }
        }


        /// <summary>
        /// Reports location and space for each module listed in the request. Storage Optimization
        /// takes its location from Cache.cfg, in the SP2010 or SP2007 folder by the configured
        /// SharePoint type, and measures the local volume with GetDiskFreeSpaceEx. Other modules
        /// with a location attribute are measured through GetSizeForWMI with the module's account,
        /// and modules with neither are left out of the reply.
        /// </summary>
        private void ProcessAgentCacheSettingsMessage(XmlNode xe)
        {
            try
            {
                if (mLog.IsDebugEnabled)
                {
                    mLog.Info("get AgentCacheSettings Request :" + xe.OuterXml.ToString());
                }

                XmlNode Request = xe.ChildNodes[0];

                string content = "<Response><AgentCacheSettinges></AgentCacheSettinges></Response>";
                XmlDocument doc = new XmlDocument();
                doc.LoadXml(content);
                XmlElement root = doc.DocumentElement;
                XmlNode AgentCacheSettings = root.FirstChild;
                foreach (XmlNode module in Request.ChildNodes)
                {
                    XmlElement AgentCacheSetting = doc.CreateElement("AgentCacheSetting");
                    string moduleName = module.Attributes["module"].Value;
                    AgentCacheSetting.SetAttribute("module", moduleName);
                    if (moduleName.Equals("Storage Optimization", StringComparison.OrdinalIgnoreCase))
                    {
                        string version = mRequest.env.mSPSType == ServiceEnvironment.SPSType.SPS2010 ? "SP2010" : "SP2007";
                        string CacheCfgPath = mRequest.env.mRootDir + "\\data\\" + version + "\\Arch\\Cache.cfg";
                        if (File.Exists(CacheCfgPath))
                        {
                            try
                            {
                                StreamReader reader = new StreamReader(CacheCfgPath);
                                using (reader)
                                {
                                    XmlDocument cacheXml = new XmlDocument();
                                    cacheXml.LoadXml(reader.ReadToEnd());
                                    string domain = module.Attributes["domain"].Value;
                                    string user = module.Attributes["user"].Value;
                                    string pwd = module.Attributes["password"].Value;
                                    AveCrypto ac = new AveCrypto();
                                    pwd = ac.Decrypt(pwd);
                                    string path = cacheXml.DocumentElement.Attributes["path"].Value;
                                    ulong filefreebytes;
                                    ulong filetotalbytes;
                                    ulong filetotalfreebytes;
                                    GetDiskFreeSpaceEx(path, out filefreebytes, out filetotalbytes, out filetotalfreebytes);
                                    AgentCacheSetting.SetAttribute("location", path);
                                    // Values are in GB with at most one decimal and no trailing
                                    // zero: 107374182400 bytes prints 100 and 1610612736 prints
                                    // 1.5.
                                    AgentCacheSetting.SetAttribute("sizeLimit", String.Format("{0:0.#}", (Double)filetotalbytes / 1024 / 1024 / 1024)); //unit G
                                    AgentCacheSetting.SetAttribute("usage", String.Format("{0:0.#}", (Double)(filetotalbytes - filetotalfreebytes) / 1024 / 1024 / 1024));
                                    AgentCacheSetting.SetAttribute("freeSpace", String.Format("{0:0.#}", (Double)filefreebytes / 1024 / 1024 / 1024));

                                    AgentCacheSettings.AppendChild(AgentCacheSetting);
                                }
                            }
                            catch (Exception ex)
                            {
                                mLog.Warn("ProcessAgentCacheSetting Error:\t" + ex.ToString());
                            }
                        }
                        else
                        {
                            // Without Cache.cfg, the Storage Optimization module is left out of
                            // the reply instead of failing it.
                            continue;
                        }
                    }
                    else if (module.Attributes["location"] != null)
                    {
                        string domain = module.Attributes["domain"].Value;
                        string user = module.Attributes["user"].Value;
                        string pwd = module.Attributes["password"].Value;
                        AveCrypto ac = new AveCrypto();
                        pwd = ac.Decrypt(pwd);
                        string path = module.Attributes["location"].Value;
                        string[] strs = GetSizeForWMI(domain, user, pwd, path);
                        AgentCacheSetting.SetAttribute("location", path);
                        AgentCacheSetting.SetAttribute("sizeLimit", strs[0]);
                        AgentCacheSetting.SetAttribute("usage", strs[2]);
                        AgentCacheSetting.SetAttribute("freeSpace", strs[1]);

                        AgentCacheSettings.AppendChild(AgentCacheSetting);
                    }
                }
                string result = root.OuterXml;
                mRequest.SendResponseMessage(result);
            }
            catch (Exception ex)
            {
                mLog.Error("Get AgentCacheSettings Error:" + ex.ToString());
            }
        }

        /// <summary>
        /// Get the Biztalk Site Info.
        /// </summary>
        private void ProcessBIUserMessage(XmlNode xe)
        {
            // Waits while the marker file exists, then runs DocNorveRa.exe -o under the account
            // named by the first child's userInfoId, passing that child's XML with quotes replaced
            // by ^&^&. The tool's output is read from ownerInfo.txt, relative to the current
            // directory. The finally block sends the reply in every case, with an empty body when
            // anything failed.
            while (File.Exists(@"C:\BIUser.sleep"))
            {
                Thread.Sleep(3000);
            }

            string consequence = string.Empty;
            try
            {
                AveCrypto crypt = new AveCrypto();
                AgentAccountInfo info = AveGetUser.GetUserInfo(xe.FirstChild.Attributes["userInfoId"].Value);
                string domain = info.mDomain;
                string user = info.mUser;
                string password = crypt.Decrypt(info.mPassword);

                string processory = MainServ.env.mRootDir + "\\bin\\DocNorveRa.exe";
                string parameters = xe.FirstChild.OuterXml;
                parameters = parameters.Replace("\"", "^&^&");
                parameters = "-o " + "\"" + parameters + "\"";

                StartProcess anyPro = new StartProcess(domain, user, password, null, null);

                Process pro = new Process();
                pro = anyPro.Start(processory, parameters);
                StreamReader sr = null;
                try
                {
                    pro.WaitForExit();
                    sr = new StreamReader("ownerInfo.txt");
                    consequence = sr.ReadToEnd();
                }
                catch (Exception error)
                {
                    mLog.Warn("DocNorveRa failed because:" + error.ToString());
                }
                finally
                {
                    if (sr != null)
                    {
                        sr.Close();
                        sr = null;
                    }
                }
            }
            catch (Exception ex)
            {
                mLog.Log(JallaZa.Warn, "GuiService1148", ex.ToString());
            }
            finally
            {
                string response = "<Response type=\"" + mRequest.mResponseType + "\">"
                                + consequence + "</Response>";
                //just return the response, it will shift to Manager tell him what to do
                mRequest.SendResponseMessage(response);
            }
        }

        /// <summary>
        /// process messages related with the mq connection.
        /// </summary>
        private void ProcessMQConnectMessage(XmlNode xe, ref bool closeSocket)
        {
            // Handles the MQConnect modes by the type attribute. Type 0 registers this connection
            // as a long-lived client peer under sessionId and identifier, type 1 lets the client
            // put messages directly, and type 2 removes the messages of a session. Any other type
            // leaves closeSocket as Run set it, and any exception forces it to true.
            try
            {
                //indicate the type.
                string strType = xe.Attributes["type"].Value;
                //indicate the connection for keep sending.
                if (String.Compare(strType, "0", StringComparison.OrdinalIgnoreCase) == 0)
                {
                    // closeSocket=false hands the connection to the MQ server, so Run does not
                    // shut it down.
                    closeSocket = false;
                    string sessionId = xe.Attributes["sessionId"].Value;
                    string identifier = xe.Attributes["identifier"].Value;
                    AveMQServer mqServer = AveMQServer.GetAveMQServer();
                    AveMQClientPeer mqClientPeer = new AveMQClientPeer(mqServer, sessionId, identifier, mRequest.mNetwork);
                    mqServer.AddMQClientPeer(mqClientPeer);
                }

                //indicate the connection which will continuouly receive messages from the client.
                if (String.Compare(strType, "1", StringComparison.OrdinalIgnoreCase) == 0)
                {
                    closeSocket = true;
                    AveMQServer mqServer = AveMQServer.GetAveMQServer();
                    mqServer.ClientDirectConnectMQServerToPutMessage(mRequest.mNetwork);
                }

                //indicate the request of remove the mq message
                if (String.Compare(strType, "2", StringComparison.OrdinalIgnoreCase) == 0)
                {
                    closeSocket = true;
                    string sessionId = xe.Attributes["sessionId"].Value;
                    AveMQServer mqServer = AveMQServer.GetAveMQServer();
                    mqServer.RemoveMessageWithSessionId(mRequest.mNetwork, sessionId);
                }
            }
            catch (Exception ex)
            {
                mLog.Log(JallaZa.Error, "GuiService001371", xe.OuterXml, ex.ToString());
                closeSocket = true;
            }
        }

        /// <summary>
        /// Process Windows Information Message.
        /// </summary>
        private void ProcessWindowsInfoMessage(XmlNode xe)
        {            
            // Samples machine load, then wraps the request's AgentInfo in a WindowsInfo reply
            // carrying the metrics. Example: the child <WindowsInfo><AgentInfo/></WindowsInfo> is
            // cut from the AgentInfo tag on, leaving <AgentInfo/></WindowsInfo>, and the head is
            // prefixed. One extra </WindowsInfo> is added and removed again by cutting at the last
            // <, so the result is head<AgentInfo/></WindowsInfo></Response>.
            this.mLoadBalance = new AveLoadBalance(MainServ.env);            
            string consequence = xe.ChildNodes[0].OuterXml;
            XmlDocument load = new XmlDocument();
            load.LoadXml(consequence);
            AveSP2007ArchServControl controller = new AveSP2007ArchServControl();
            XmlElement agentInfoNode = (XmlElement)load.GetElementsByTagName("AgentInfo")[0];
            AveCrypto crypt = new AveCrypto();
            controller.def = agentInfoNode.GetAttribute("default").ToString();
            controller.rootdir = mRequest.env.mRootDir;
            if (controller.def.Equals("false", StringComparison.OrdinalIgnoreCase))
            {
                controller.rootmdomain = agentInfoNode.GetAttribute("domain").ToString();
                controller.rootmuser = agentInfoNode.GetAttribute("user").ToString();
                controller.rootmpassword = crypt.Decrypt(agentInfoNode.GetAttribute("password").ToString());
            }       
            mLoadBalance.GetParameter();
            string head = "<Response type=\"" + mRequest.mResponseType + "\">"
                                + "<WindowsInfo cpuPercent=\"" + mLoadBalance.mCpuUsaged + "\""
                                + " memoryPercent=\"" + mLoadBalance.mMemoryInfo + "\""
                                + " systemTotalMemory=\"" + mLoadBalance.mTotalMemorySize + "\""
                                + " systemFreeMemory=\"" + mLoadBalance.mFreeMemorysize + "\""
                                + " networkSendSpeed=\"" + mLoadBalance.mUpSpeed + "\""
                                + " networkReceiveSpeed=\"" + mLoadBalance.mDownSpeed + "\""
                                + " name=\"" + mLoadBalance.mAgentName + "\""
                                + " gatherTime=\"" + mLoadBalance.mTime + "\""
                                + ">";
            // IndexOf minus 1 steps back to the < that opens the AgentInfo tag; this search
            // ignores case.
            consequence = consequence.Substring(consequence.IndexOf("AgentInfo", StringComparison.OrdinalIgnoreCase) - 1);
            consequence = head + consequence;
            consequence = consequence + "</WindowsInfo>";
            consequence = consequence.Substring(0, consequence.LastIndexOf("<"));
            consequence = consequence + "</Response>";
            mRequest.SendResponseMessage(consequence);
        }

        /// <summary>
        /// For agent checking whether has job running.
        /// </summary>
        private void ProcessCheckActiveJob(XmlNode request)
        {
            // hasRunningJob is false when running jobs are not tracked for deletion or
            // ActiveProcess.cfg is empty or absent, and true otherwise; GlobalCounter.CheckProcess
            // runs before the check.
            StringBuilder result = new StringBuilder("<Response><CheckJob ");
            try
            {
                string path = MainServ.env.mRootDir + "\\data\\ActiveProcess.cfg";
                GlobalCounter.CheckProcess();
                if ((MainServ.env.mDeleteAllRunningJobs == false) || GetFileSize(path) == 0)
                {
                    result.Append("hasRunningJob = \"false\"></CheckJob></Response>");
                }
                else
                {
                    result.Append("hasRunningJob = \"true\"></CheckJob></Response>");
                }
            }
            catch (Exception ex)
            {
                mLog.Warn("Check Job Error: " + ex.ToString());
            }
            mRequest.SendResponseMessage(result.ToString());
        }

        /// <summary>
        /// Converts a size in the given unit to bytes. Units are matched exactly and
        /// case-sensitively, and any other unit, lowercase ones included, is taken as bytes.
        /// Example: 20 GB gives 21474836480.
        /// </summary>
        private UInt64 ToByte(string unit, UInt64 size)
        {
            switch (unit)
            {
                case "GB":
                    return size * 1024 * 1024 * 1024;
                case "KB":
                    return size * 1024;
                case "MB":
                    return size * 1024 * 1024;
                default:
                    return size;
            }
        }

        /// <summary>
        /// Inverse of ToByte using integer division, so fractions are dropped: 1610612736 bytes in
        /// GB gives 1.
        /// </summary>
        private long ToSpecifiedUnit(string unit, long size)
        {
            switch (unit)
            {
                case "GB":
                    return size / 1024 / 1024 / 1024;
                case "KB":
                    return size / 1024;
                case "MB":
                    return size / 1024 / 1024;
                default:
                    return size;
            }
        }

        /// <summary>
        /// Manages the Storage Optimization cache settings by type. Type 0 checks or creates a
        /// directory, type 1 checks free space and saves the request as data\SP2007\Arch\Cache.cfg,
        /// and type 2 returns the saved settings. Each known type replies with an AECacheSetting
        /// element whose results attribute is true or false. An unknown type gets an empty element,
        /// and a missing type attribute throws into the catch with no reply.
        /// </summary>
        private void ProcessCachMessage(XmlNode request)
        {
            try
            {
                XmlDocument doc = new XmlDocument();
                XmlElement root = doc.CreateElement("Response");
                root.SetAttribute("type", mRequest.mResponseType);
                XmlElement xresult = doc.CreateElement("AECacheSetting");
                root.AppendChild(xresult);
                string sPath = mRequest.env.mRootDir + "\\data\\SP2007\\Arch\\";
                string sCacheFile = "Cache.cfg";

                switch (request.Attributes["type"].Value)
                {
                    case "0":
                        string path = request.Attributes["path"].Value;
                        if (!Directory.Exists(path))
                        {
                            try
                            {
                                Directory.CreateDirectory(path);
                            }
                            catch (Exception)
                            {
                                xresult.SetAttribute("results", "false");
                                xresult.SetAttribute("message", "Invalid path, please enter another one.");
                                // break inside the catch leaves the switch, so results stays
                                // false.
                                break;
                            }
                        }
                        xresult.SetAttribute("results", "true");
                        break;
                    case "1":
                        if (!Directory.Exists(sPath))
                        {
                            Directory.CreateDirectory(sPath);
                        }
                        UInt64 filefreebytes;
                        UInt64 filetotalbytes;
                        UInt64 filetotalfreebytes;
                        // Free space is the space available to the service account on the volume
                        // of path, and the limit must be strictly smaller: a 20 GB limit needs
                        // more than 21474836480 free bytes.
                        GetDiskFreeSpaceEx(request.Attributes["path"].Value, out filefreebytes, out filetotalbytes, out filetotalfreebytes);
                        UInt64 sizeLimit = UInt64.Parse(request.Attributes["sizeLimit"].Value);
                        string sizeUnit = request.Attributes["sizeUnit"].Value;
                        UInt64 realSize = ToByte(sizeUnit, sizeLimit);
                        if (filefreebytes <= realSize)
                        {
                            if (mLog.IsDebugEnabled == true)
                            {
                                mLog.Info("the total space of specified disk is not enough:\n total is:\t" + filetotalbytes.ToString() + "\nspecified is:\t" + realSize.ToString());
                            }
                            xresult.SetAttribute("results", "false");
                            xresult.SetAttribute("message", "The cache size you set should be smaller than the disk space. Please specify another disk or reset the cache size.");
                            break;
                        }
                        else
                        {
                            try
                            {
                                if (!Directory.Exists(sPath))
                                {
                                    Directory.CreateDirectory(sPath);
                                }
                                string oldPath = string.Empty;
                                // When the path changes, the old cache directory is deleted
                                // non-recursively, which succeeds only if it is empty; failures
                                // are ignored.
                                if (File.Exists(sPath + sCacheFile))
                                {
                                    StreamReader reader = new StreamReader(sPath + sCacheFile);
                                    using (reader)
                                    {
                                        XmlDocument oldCacheXml = new XmlDocument();
                                        oldCacheXml.LoadXml(reader.ReadToEnd());
                                        oldPath = oldCacheXml.DocumentElement.Attributes["path"].Value;
                                    }
                                    try
                                    {
                                        if (!request.Attributes["path"].Value.Equals(oldPath, StringComparison.OrdinalIgnoreCase))
                                        {
                                            Directory.Delete(oldPath);
                                        }
                                    }
                                    catch { }
                                }

                                // The whole request element is stored, so type 2 later reads
                                // sizeUnit, sizeLimit, timeUnit, timeLimit and path from it; a
                                // saved request missing any of them makes that read fail with
                                // results=false.
                                StreamWriter Writer = new StreamWriter(sPath + sCacheFile, false);
                                using (Writer)
                                {
                                    Writer.WriteLine(request.OuterXml);
                                    xresult.SetAttribute("results", "true");
                                }
                            }
                            catch (Exception e)
                            {
                                mLog.Warn("Set Error:\t" + e.ToString());
                                xresult.SetAttribute("results", "false");
                            }
                        }
                        break;
                    case "2":
                        if (File.Exists(sPath + sCacheFile))
                        {
                            try
                            {
                                StreamReader reader = new StreamReader(sPath + sCacheFile);
                                using (reader)
                                {
                                    XmlDocument cacheXml = new XmlDocument();
                                    cacheXml.LoadXml(reader.ReadToEnd());
                                    xresult.SetAttribute("sizeUnit", cacheXml.DocumentElement.Attributes["sizeUnit"].Value);
                                    xresult.SetAttribute("sizeLimit", cacheXml.DocumentElement.Attributes["sizeLimit"].Value);
                                    xresult.SetAttribute("timeUnit", cacheXml.DocumentElement.Attributes["timeUnit"].Value);
                                    xresult.SetAttribute("timeLimit", cacheXml.DocumentElement.Attributes["timeLimit"].Value);
                                    xresult.SetAttribute("path", cacheXml.DocumentElement.Attributes["path"].Value);
                                    xresult.SetAttribute("results", "true");
                                }
                            }
                            catch (Exception ex)
                            {
                                xresult.SetAttribute("results", "false");
                                xresult.SetAttribute("message",ex.Message);
                            }
                        }
                        else
                        {
                            // When no settings are saved, the reply reports success with no
                            // values.
                            xresult.SetAttribute("results", "true");
                        }
                        break;
                    default:
                        break;
                }

                mRequest.SendResponseMessage(root.OuterXml);
            }
            catch (Exception ex)
            {
                mLog.Error("Set Cach Information Error:\t" + ex.ToString());
            }
        }

        /// <summary>
        /// Applies a batch of account changes from the UserInformations element. Action 2 deletes
        /// by id, and anything else adds the account with Blowfish-decoded base64 fields; a field
        /// that fails to decode is stored as an empty string. The account file is written once
        /// after the loop. Any other exception, including a non-element child, abandons the batch
        /// before that write, and no reply is sent either way.
        /// </summary>
        private void ProcessSaveUserMessage(XmlNode request)
        {
            try
            {
                AveBlowfish bfish = new AveBlowfish();
                foreach (XmlElement user in request.ChildNodes)
                {
                    if (user.GetAttribute("action") == "2")
                    {
                        MainServ.accounts.DeleteAccount(user.GetAttribute("id"));
                        continue;
                    }

                    string domain   = "";
                    string userName = "";
                    string password = "";
                    try
                    {
                        domain = bfish.DecodeString(Convert.FromBase64String(user.GetAttribute("domain")));
                    }
                    catch { }
                    try
                    {
                        userName = bfish.DecodeString(Convert.FromBase64String(user.GetAttribute("userName")));
                    }
                    catch { }
                    try
                    {
                        password = bfish.DecodeString(Convert.FromBase64String(user.GetAttribute("password")));
                    }
                    catch { }

                    try
                    {
                        MainServ.accounts.AddAccount(user.GetAttribute("id"), domain, userName, password);
                    }
                    catch (Exception updateexp)
                    {
                        mLog.Warn("AddAccount() error:" + updateexp.ToString());
                    }
                }

                MainServ.accounts.UpdateFile(MainServ.accounts);
            }
            catch { }
        }

        /// <summary>
        /// Returns the account for the ID attribute, trying the local list, then
        /// AveGetUser.GetAgentAccounts, then a refresh through RequestUser. A source is skipped
        /// when its account lacks a domain, user or password. After the refresh, any non-null
        /// account is returned as found, and none gives an entry with all fields empty. The
        /// password is sent as the account holds it.
        /// </summary>
        private void ProcessUserID(XmlNode request)
        {
            try
            {
                string result = "";
                AgentAccountInfo agentInfo = null;
                string guid = request.Attributes["ID"].Value;
                agentInfo = MainServ.accounts.GetAccount(guid);
                if (agentInfo == null || string.IsNullOrEmpty(agentInfo.mDomain) ||
                    string.IsNullOrEmpty(agentInfo.mUser) ||
                    string.IsNullOrEmpty(agentInfo.mPassword))
                {
                    agentInfo = AveGetUser.GetAgentAccounts(guid);
                    if (agentInfo == null || string.IsNullOrEmpty(agentInfo.mDomain) ||
                        string.IsNullOrEmpty(agentInfo.mUser) ||
                        string.IsNullOrEmpty(agentInfo.mPassword))
                    {
                        AveGetUser.RequestUser(MainServ.accounts);
                        agentInfo = MainServ.accounts.GetAccount(guid);
                        if (agentInfo == null)
                        {
                            result = "<Response>" +
                                     "<UserInformations>" +
                                     "<UserInformation password=\"\" userName=\"\" domain=\"\" id=\"\" />" +
                                     "</UserInformations>" +
                                     "</Response>";
                        }
                    }
                }
                if (agentInfo != null)
                {
                    result = "<Response>" +
                             "<UserInformations>" +
                             "<UserInformation password=\"" + agentInfo.mPassword + "\"" +
                             " userName=\"" + agentInfo.mUser + "\"" +
                             " domain=\"" + agentInfo.mDomain + "\"" +
                             " id=\"" + agentInfo.mId + "\"" +
                             " />" +
                             "</UserInformations>" +
                             "</Response>";
                }
                mRequest.SendResponseMessage(result);
            }
            catch (Exception ex)
            {
                mLog.Error("ProcessUserID() Error;" + ex.ToString());
            }
        }

        /// <summary>
        /// This message is to identify if the agent has beed registered.
        /// </summary>
        private void ProcessTestAgentInfo()
        {
            // Fixed type-154 reply with no content; getting it back is the whole test.
            string responseMsg = "<Response type=\"154\"><TestAgentInfo></TestAgentInfo></Response>";
            mRequest.SendResponseMessage(responseMsg);
        }

        /// <summary>
        /// Byte length of the file, or 0 when it does not exist.
        /// </summary>
        private long GetFileSize(string path)
        {
            long size = 0;
            if (File.Exists(path))
            {
                FileInfo infor = new FileInfo(path);
                size = infor.Length;
            }
            return size;
        }

		/// <summary>
		/// Routes one Request element. After waiting on the marker file, it records the response
		/// type and agent type in mRequest and checks special request shapes in order, each of
		/// which returns. If none matched, agentType 0 goes to ProcessMessage and other values load
		/// the matching agent DLL. An exception inside the special-shape checks is logged, and
		/// routing then continues with the agent-type dispatch.
		/// </summary>
		private void ProcessRequestMessage(XmlNode xe )
		{
            // verify a sleep file, used for performance improvement
            while (File.Exists("C:\\AddUserCheck000.sleep"))
            {
                Thread.Sleep(3000);
            }
           
            // A missing type attribute throws here, outside any local catch, and Run reports it to
            // the caller.
            mRequest.mResponseType = xe.Attributes["type"].Value ;
            mRequest.mAgentType = 0;

            try
            {
                if (xe.Attributes["agentType"] == null)
                {
                    mRequest.mAgentType = 0;
                }
                else
                {
                    // A non-numeric agentType is logged and leaves the type at 0, which routes to
                    // the built-in commands.
                    mRequest.mAgentType = long.Parse(xe.Attributes["agentType"].Value);
                }
            }
            catch (Exception ex)
            {
                mLog.Log(JallaZa.Error, "GuiService000963",
                    ex.Message, ex.StackTrace);
            }

            string sMsg;

            try
            {
                if (xe.ChildNodes != null)
                {
                    // BIDataSize is recognized as the second child. The shapes that follow need a
                    // first child that has children of its own, except StandbyControlMessage,
                    // which is checked afterwards regardless.
                    if (xe.ChildNodes.Count > 1 && xe.ChildNodes[1].Name.Equals("BIDataSize", StringComparison.OrdinalIgnoreCase))
                    {
                        ProcessBIDataSizeMessage(xe);
                        return;
                    }
                    else if (xe.ChildNodes[0].ChildNodes.Count > 0)
                    {
                        if (xe.ChildNodes[0].Name.Equals("WindowsInfo", StringComparison.OrdinalIgnoreCase))
                        {
                            // When the environment's ProcessWindowsInfo is not true, ignoring
                            // case, a reply with constant metric values is built instead of
                            // sampling, using this agent's name and the current time.
                            if (mRequest.env.ProcessWindowsInfo.ToLower().Equals("true"))
                            {
                                //Get Windows Information
                                ProcessWindowsInfoMessage(xe);
                            }
                            else
                            {
                                sMsg = "<Response type=\"" + mRequest.mResponseType + "\">"
                                + "<WindowsInfo cpuPercent=\"1\""
                                + " memoryPercent=\"10\""
                                + " systemTotalMemory=\"2137350144\""
                                + " systemFreeMemory=\"1923615130\""
                                + " networkSendSpeed=\"0\""
                                + " networkReceiveSpeed=\"120\""
                                + " name=\"" + mRequest.env.mMyName + "\""
                                + " gatherTime=\"" + CurrentTimeMillis()
                                + "\">";

                                string consequence = xe.ChildNodes[0].OuterXml;

                                // Same string surgery as in ProcessWindowsInfoMessage, but this
                                // IndexOf is case-sensitive.
                                consequence = consequence.Substring(consequence.IndexOf("AgentInfo") - 1);
                                consequence = sMsg + consequence;
                                consequence = consequence + "</WindowsInfo>";
                                consequence = consequence.Substring(0, consequence.LastIndexOf("<"));
                                consequence = consequence + "</Response>";

                                if (mLog.IsDebugEnabled == true)
                                {
                                    mLog.Log(JallaZa.Info, "GuiService000999", "Constant windows info:" + consequence);
                                }

                                mRequest.SendResponseMessage(consequence);
                            }
                            return;
                        }//process WindowInfo Message;
                        else if (xe.ChildNodes[0].Name.Equals("AgentCacheSettinges", StringComparison.OrdinalIgnoreCase))//AgentCacheSettings Request
                        {
                            ProcessAgentCacheSettingsMessage(xe);
                            return;
                        }
                        else if (xe.ChildNodes[0].Name.Equals("BIUser", StringComparison.OrdinalIgnoreCase))
                        {
                            this.ProcessBIUserMessage(xe);
                            return;
                        }
                        else if (xe.ChildNodes[0].Name.Equals("AgentCountBrowser", StringComparison.OrdinalIgnoreCase))//for frontendcount
                        {
                            ProcessFarmWebFrontEndCount(xe);
                            return;
                        }
                        else if (xe.ChildNodes[0].Name.Equals("AgentConfirmUser", StringComparison.OrdinalIgnoreCase) ||
                                 xe.ChildNodes[0].Name.Equals("AgentCheckUser", StringComparison.OrdinalIgnoreCase) ||
                                   xe.ChildNodes[0].Name.Equals("AgentCheckGroup", StringComparison.OrdinalIgnoreCase) ||
                                   xe.ChildNodes[0].Name.Equals("AgentCheckUsers", StringComparison.OrdinalIgnoreCase) ||
                                   xe.ChildNodes[0].Name.Equals("AgentCheckGroups", StringComparison.OrdinalIgnoreCase) ||
                                   xe.ChildNodes[0].Name.Equals("AgentCheckLogin", StringComparison.OrdinalIgnoreCase))
                        {
                            ProcessCheckADUserAndGroup(xe);
                            return;
                        }
                        else if (xe.ChildNodes[0].Name.Equals("AgentLoadWebApp", StringComparison.OrdinalIgnoreCase)
                            || xe.ChildNodes[0].Name.Equals("AgentInstallSln", StringComparison.OrdinalIgnoreCase)
                            || xe.ChildNodes[0].Name.Equals("AgentUnInstallSln", StringComparison.OrdinalIgnoreCase))
                        {
                            // Install, uninstall and web-application requests wait while the
                            // marker file exists.
                            while (File.Exists(@"C:\AgentInstallSln.Sleep"))
                            {
                                Thread.Sleep(3000);
                            }
                            ProcessInstallSolution(xe);
                            return;
                        }
                        else if (xe.ChildNodes[0].Name.Equals("SPContentDBRequest", StringComparison.OrdinalIgnoreCase))
                        {
                            ProcessGetContentDatebase(xe);
                            return;
                        }
                    }//end if childnodes[0].count >0

                    if (xe.ChildNodes[0].Name.Equals("StandbyControlMessage", StringComparison.OrdinalIgnoreCase))//HA feature
                    {
                        ProcessStandbyControlMessage(xe);
                        return;
                    }
                }//end if childnodes is not null
            }
            catch (Exception ex)
            {
                mLog.Log(JallaZa.Error, "GuiService001009",
                                     ex.Message,
                                     ex.StackTrace);
            }

            string classname = null;
            string assembly = null;
            // Agent types other than 0 are powers of two, and several of them share one class,
            // such as 512 and 4294967296. The class name picks the DLL under bin, and the assembly
            // string is the full name of the type created from it.
            if (mRequest.mAgentType == 0)
            {
                ProcessMessage(xe);
                return;
            }
            switch (mRequest.mAgentType)
            {
                case 1:
                    classname = "SPDRSync";
                    break;
                case 2:
                    classname = "SPDRSql";
                    break;
                case 4:
                    classname = "PortalAve";
                    break;
                case 8:
                    classname = "SP2003Item";
                    assembly = "Ralmeno.AgentSP2003.AgentService";
                    break;
                case 16:
                    classname = "SP2003Site";
                    assembly = "Ralmeno.AgentSP2003.AgentService";
                    break;
                case 32:
                    classname = "SP2003Web";
                    assembly = "Ralmeno.AgentSP2003.AgentService";
                    break;
                case 64:
                    classname = "SP2003Arch";
                    assembly = "Ralmeno.AgentSP2003.AgentService";
                    break;
                case 128:
                    classname = "SP2003Audit";
                    assembly = "Ralmeno.AgentSP2003.AgentService";
                    break;
                case 256:
                    classname = "SP2003TB";
                    assembly = "Ralmeno.AgentSP2003.AgentService";
                    break;
                case 512:
                case 4294967296:
                case 68719476736:
                case 8796093022208:
                case 17592186044416:
                case 1125899906842624:
                    classname = "SP2007Item";
                    assembly = "Ralmeno.AgentSP2007.AgentService";
                    break;
                case 1024:
                    classname = "SP2007Site";
                    assembly = "Ralmeno.AgentSP2007.AgentService";
                    break;
                case 2048:
                    classname = "SP2007Web";
                    assembly = "Ralmeno.AgentSP2007.AgentService";
                    break;
                case 4096:
                case 70368744177664:
                    classname = "SP2007Arch";
                    assembly = "Ralmeno.AgentSP2007.AgentService";
                    break;
                case 8192:
                    classname = "ContentManager2007";
                    assembly = "Ralmeno.AgentContentReplicator_Native.ContentReplicator2007";
                    break;
                case 32768:
                    classname = "PFMigrator2007";
                    assembly = "RalmeNo.Migrator.PFMigrator2007";
                    break;
                case 131072:
                    if (mRequest.env.mProductEvent.Equals("SMMOSS", StringComparison.OrdinalIgnoreCase))
                    {
                        classname = "SMMOSSFarmControl";
                        assembly = "Ralmeno.VCSPFarm.AveSPFarm2007Control";
                    }
                    else
                    {
                        classname = "AveSPFarm2007Control";
                        assembly = "Ralmeno.VCSPFarm.AveSPFarm2007Control";
                    }
                    break;
                case 262144:
                    if (mRequest.env.mProductEvent.Equals("SMMOSS", StringComparison.OrdinalIgnoreCase))
                    {
                        classname = "SMMOSSFarmMember";
                        assembly = "Ralmeno.VCSPFarm.AveSPFarm2007Member";
                    }
                    else
                    {
                        classname = "AveSPFarm2007Member";
                        assembly = "Ralmeno.VCSPFarm.AveSPFarm2007Member";
                    }
                    break;
                case 134217728:
                case 8589934592:
                    classname = "SmsAveSPFarm2007Control";
                    assembly = "Ralmeno.Sms.AveSPFarm2007Control";
                    break;
                case 536870912:
                case 1073741824:
                case 2199023255552:
                    classname = "SP2007ComArch";
                    assembly = "Ralmeno.AgentSP2007.AgentService";
                    break;
                case 4194304:
                    classname = "MigratorDirect2003";
                    break;
                case 8388608:
                    classname = "MigratorDirect2007";
                    break;
                case 16777216:
                    classname = "SPDR2007HAControl";
                    assembly = "Ralmeno.SPDR2007HA.AgentSPDR2007HAControl";
                    break;
                case 33554432:
                    classname = "SPDR2007HAMember";
                    assembly = "Ralmeno.SPDR2007HA.AgentSPDR2007HAMember";
                    break;
                case 67108864:
                    classname = "FileMigrator";
                    assembly = "Ralmeno.AgentFileMigrator.AgentService";
                    break;
                case 268435456:
                    classname = "Replicator";
                    assembly = "Ralmeno.Replicator.AgentService";
                    break;
                case 2147483648:
                    classname = "eRoomMigrator";
                    assembly = "Ralmeno.AgenteRoomMigrator.AgentService";
                    break;
                case 274877906944:
                    classname = "SP2007NewAuditor";
                    assembly = "Ralmeno.AgentSP2007.AgentService";
                    break;
                case 34359738368:
                    classname = "LotusNotes";
                    assembly = "Ralmeno.AgentLotusNotes.LotusNotesAgentService";
                    break;
                case 137438953472:
                    classname = "DeployManager";
                    assembly = "Ralmeno.AgentDeployManager.AgentService";
                    break;
                case 17179869184:
                    classname = "ContentManager";
                    assembly = "Ralmeno.AgentContentManager_Adv.AgentService";
                    break;
                case 549755813888:
                    classname = "UserClustering";
                    assembly = "Ralmeno.AgentUserCluster.AveUserClustering";
                    break;
                case 1099511627776:
                    classname = "SP2007ReportCenter";
                    assembly = "Ralmeno.AgentReportCenter.AgentReportCenterService";
                    break;
                case 4398046511104:
                    classname = "Livelink";
                    assembly = "Ralmeno.Livelink.AgentService";
                    break;
                case 35184372088832:
                    classname = "FileShareDocLib";
                    assembly = "RalmeNo.FileShare.FileShareAgentService";
                    break;
                case 140737488355328:
                    classname = "VideoDocLib";
                    assembly = "RalmeNo.FileShare.VideoAgentService";
                    break;
                case 562949953421312:
                    classname = "EMCDocumentum";
                    assembly = "Ralmeno.EMCDocumentum.AgentService";
                    break;
                default:
                    break;
            }

            // Types without an explicit name follow the pattern
            // Ralmeno.Agent<classname>.AgentService; for example, type 1 gives
            // Ralmeno.AgentSPDRSync.AgentService in bin\AgentSPDRSync.dll. An unlisted agent type
            // leaves classname null, which yields Agent.dll and Ralmeno.Agent.AgentService.
            if (assembly == null)
            {
                assembly = "Ralmeno.Agent" + classname + ".AgentService";
            }

            string path = null;
            if (mRequest.env.mProductEvent.Equals("DocAveBrocadeSX", StringComparison.OrdinalIgnoreCase))
            {
                path = MainServ.env.mRootDir + "\\bin\\StorageXAgent" + classname + ".dll";
            }
            else
            {
                path = MainServ.env.mRootDir + "\\bin\\Agent" + classname + ".dll";
            }

            // A missing DLL is only logged; Assembly.LoadFile then throws and Run reports the
            // error to the caller.
            if (!File.Exists(path))
            {
                mLog.Log(JallaZa.Error, "GuiService001205", path);
                mLog.Log(JallaZa.Error, "GuiService001205", xe.OuterXml);
            }

            Assembly dll = Assembly.LoadFile(path);

            // CreateInstance returns null when the type is not found, and then the call below
            // throws into Run's catch. Otherwise the agent service handles the request and replies
            // through mRequest.
            object obj = dll.CreateInstance(assembly);

            IRequestService obj2 = (IRequestService)obj;
            obj2.ProcessMessage(xe, mRequest);
        }

        /// <summary>
        /// Counts a farm's web front ends by running DocAveAPVCProcessFrontEndCount.exe under the
        /// account in the request, with the quoted farm name and the response type as arguments,
        /// then reading and deleting bin\frontendcount.tmp. The file's text is sent as it is,
        /// unless it starts with Error: or could not be read. In that case a fixed empty
        /// AgentCountBrowser reply of type 0 is sent, and the same reply covers any other failure.
        /// </summary>
        public void ProcessFarmWebFrontEndCount(XmlNode xe)
        {
            mLog.Info(xe.OuterXml);

            try
            {
                XmlAttribute attr = null;
                // farmName is optional and becomes an empty quoted argument when absent; domain,
                // userName and password are required on the same element.
                attr = xe.ChildNodes[0].ChildNodes[0].Attributes["farmName"];
                string farmName = string.Empty;
                if (attr != null)
                {
                    farmName = attr.Value;
                }

                string domain = xe.FirstChild.FirstChild.Attributes["domain"].Value;
                string userName = xe.FirstChild.FirstChild.Attributes["userName"].Value;
                AveCrypto crypt = new AveCrypto();
                string password = crypt.Decrypt(xe.FirstChild.FirstChild.
                    Attributes["password"].Value);
                string message = null;

                string processory = MainServ.env.mRootDir + "\\bin\\DocAveAPVCProcessFrontEndCount.exe";
                string parameters = "\"" + farmName + "\" " + mRequest.mResponseType;

                StartProcess anyPro = new StartProcess(domain, userName, password, null, null);
                Process pro = new Process();
                pro = anyPro.Start(processory, parameters);
                StreamReader sr = null;

                try
                {
                    pro.WaitForExit();
                }
                catch (Exception error)
                {
                    mLog.Warn("DocAveAPVCProcessFrontEndCount failed because:" + error.ToString());
                }

                try
                {
                    if (mLog.IsDebugEnabled)
                    {
                        mLog.Info("File is " + MainServ.env.mRootDir + "\\bin\\frontendcount.tmp");
                    }
                    sr = new StreamReader(MainServ.env.mRootDir + "\\bin\\frontendcount.tmp");
                    message = sr.ReadToEnd();
                    sr.Close();
                    File.Delete(MainServ.env.mRootDir + "\\bin\\frontendcount.tmp");
                    if (mLog.IsDebugEnabled)
                    {
                        mLog.Info("msg is " + message);
                    }
                }
                catch (Exception error)
                {
                    mLog.Error("DocAveAPVCProcessFrontEndCount failed because:" + error.ToString());
                    message = "Error:";
                }

                if (message.StartsWith("Error:", StringComparison.OrdinalIgnoreCase))
                {
                    mLog.Error("ProcessFarmWebFrontEndCount failed because of " + message);
                    mRequest.SendResponseMessage("<Response type=\"" + "0" + "\"><AgentCountBrowser><AgentCountBrowserRequest /></AgentCountBrowser></Response>");
                }
                else
                {

                    mRequest.SendResponseMessage(message);
                }
            }
            catch (Exception error)
            {
                mLog.Error("Get the response failed. Because : " + error.ToString());
                mRequest.SendResponseMessage("<Response type=\"" + "0" + "\"><AgentCountBrowser><AgentCountBrowserRequest /></AgentCountBrowser></Response>");
            }
        }

        /// <summary>
        /// Validates accounts and looks up Active Directory users and groups. AgentConfirmUser only
        /// checks that the confirm account's domain resolves and that the account can log on. The
        /// other modes log on with the agent account, then run DocAveCheckADUserAndGroup.exe under
        /// it and parse its result file into the shared TestAD element. Replies are type-223
        /// Confirmation messages carrying that element's XML, or error messages.
        /// </summary>
        public void ProcessCheckADUserAndGroup(XmlNode xe)
        {
            IntPtr token = IntPtr.Zero;
            string domain = string.Empty;
            string user = string.Empty;
            string userDomain = string.Empty;
            string decryptConfirmPwd = string.Empty;
            string encryptConfirmPwd = string.Empty;
            AveCrypto acrypto = new AveCrypto();
            bool isSuc = false;
            string _confirmUser = string.Empty;
            string ret = string.Empty;
            string tempFile = string.Empty;

            // mXmlReturn is static, so it is replaced at the start of each call and then collects
            // fullDomainName, netBios and result attributes from HandleDomainName and from the
            // parsing below.
            mXmlReturn = mDoc.CreateElement("TestAD");

            try
            {
                // Each child is tried in turn until one logs on: a failed logon records the error
                // and moves to the next child, and the first successful one ends the loop after
                // its check.
                foreach (XmlNode xnAgent in xe.ChildNodes[0].ChildNodes)
                {
                    if (xe.ChildNodes[0].Name.Equals("AgentConfirmUser", StringComparison.OrdinalIgnoreCase))
                    {
                        _confirmUser = xnAgent.Attributes["ConfirmUser"].Value;
                        user = _confirmUser.Substring(_confirmUser.LastIndexOf('\\') + 1);
                        domain = _confirmUser.Substring(0, _confirmUser.LastIndexOf('\\'));
                        decryptConfirmPwd = acrypto.Decrypt(xnAgent.Attributes["ConfirmPassword"].Value);
                        encryptConfirmPwd = xnAgent.Attributes["ConfirmPassword"].Value;
                        bool isDomainValid = HandleDomainName(user, domain, decryptConfirmPwd);
                        if (isDomainValid)
                        {
                            // The confirm account's domain is replaced by the full DNS name that
                            // HandleDomainName stored, and the logon below uses that form.
                            domain = mXmlReturn.GetAttribute("fullDomainName");
                        }
                        else
                        {
                            ret = "Invalid Domain.";
                            break;
                        }
                    }
                    else
                    {
                        _confirmUser = xnAgent.Attributes["AgentUser"].Value;
                        user = _confirmUser.Substring(_confirmUser.LastIndexOf('\\') + 1);
                        domain = _confirmUser.Substring(0, _confirmUser.LastIndexOf('\\'));
                        decryptConfirmPwd = acrypto.Decrypt(xnAgent.Attributes["AgentPassword"].Value);
                        encryptConfirmPwd = xnAgent.Attributes["AgentPassword"].Value;
                    }

                    if (LogonUser(user, domain, decryptConfirmPwd,
                        LOGON32_LOGON_INTERACTIVE, LOGON32_PROVIDER_DEFAULT, ref token) == false)
                    {
                        ret = "Invalid username and password, please check the information you entered.";
                        continue;
                    }
                    isSuc = true;

                    bool isCheck = false;
                    if (xe.ChildNodes[0].Name.Equals("AgentConfirmUser", StringComparison.OrdinalIgnoreCase))
                    {
                        break;
                    }

                    string processory = MainServ.env.mRootDir + "\\bin\\DocAveCheckADUserAndGroup.exe";
                    string _type = xe.ChildNodes[0].Name;

                    string _checkUser = string.Empty;
                    string encryptCheckPwd = string.Empty;
                    // For user checks, the optional CheckPassword is decrypted before being passed
                    // as the seventh argument; group and login checks take CheckGroup and leave
                    // that argument empty.
                    if (xe.ChildNodes[0].Name.Equals("AgentCheckUser", StringComparison.OrdinalIgnoreCase)
                        || xe.ChildNodes[0].Name.Equals("AgentCheckUsers", StringComparison.OrdinalIgnoreCase))
                    {
                        _checkUser = xnAgent.Attributes["CheckUser"].Value;
                        if (xnAgent.Attributes["CheckPassword"] != null)
                        {
                            encryptCheckPwd = acrypto.Decrypt(xnAgent.Attributes["CheckPassword"].Value);
                        }
                    }
                    else
                    {
                        _checkUser = xnAgent.Attributes["CheckGroup"].Value;
                    }

                    string subDomain = _checkUser.Split('\\')[0];
                    if (string.IsNullOrEmpty(subDomain))
                    {
                        string loginUser = string.Empty;
                        string loginPwd = string.Empty;
                        if (xe.ChildNodes[0].Name.Equals("AgentCheckLogin", StringComparison.OrdinalIgnoreCase))
                        {
                            loginUser = xnAgent.Attributes["LoginUser"].Value;
                            loginPwd = acrypto.Decrypt(xnAgent.Attributes["LoginPassword"].Value);
                        }

                        // The tool gets seven quoted arguments in a fixed order: mode, confirm
                        // account, encrypted confirm password, account to check, login user,
                        // decrypted login password, check password.
                        string parameters = "\"" + _type + "\""
                            + " \"" + _confirmUser + "\""
                            + " \"" + encryptConfirmPwd + "\""
                            + " \"" + _checkUser + "\""
                            + " \"" + loginUser + "\""
                            + " \"" + loginPwd + "\""
                            + " \"" + encryptCheckPwd + "\"";

                        StartProcess anyPro = new StartProcess(domain, user, decryptConfirmPwd, null, null);
                        Process pro = anyPro.Start(processory, parameters);

                        try
                        {
                            pro.WaitForExit();
                        }
                        catch (Exception ex)
                        {
                            mLog.Warn("DocAveCheckADUserAndGroup failed because:" + ex.ToString());
                            ret = "DocAveCheckADUserAndGroup Error: " + ex.Message;
                        }
                        break;
                    }
                    isCheck = HandleDomainName(user, subDomain, decryptConfirmPwd);

                    if (isCheck)
                    {
                        string fullDomainName = mXmlReturn.GetAttribute("fullDomainName");
                        //"Netbios" + "\\" + "userName"
                        int index = _checkUser.IndexOf("\\");
                        //userName
                        string userName = _checkUser.Substring(index);
                        _checkUser = fullDomainName + userName;
                        string loginUser = string.Empty;
                        string loginPwd = string.Empty;
                        if (xe.ChildNodes[0].Name.Equals("AgentCheckLogin", StringComparison.OrdinalIgnoreCase))
                        {
                            loginUser = xnAgent.Attributes["LoginUser"].Value;
                            loginPwd = acrypto.Decrypt(xnAgent.Attributes["LoginPassword"].Value);
                        }

                        string parameters = "\"" + _type + "\""
                            + " \"" + _confirmUser + "\""
                            + " \"" + encryptConfirmPwd + "\""
                            + " \"" + _checkUser + "\""
                            + " \"" + loginUser + "\""
                            + " \"" + loginPwd + "\""
                            + " \"" + encryptCheckPwd + "\"";

                        StartProcess anyPro = new StartProcess(domain, user, decryptConfirmPwd, null, null);
                        Process pro = anyPro.Start(processory, parameters);

                        try
                        {
                            pro.WaitForExit();
                        }
                        catch (Exception ex)
                        {
                            mLog.Warn("DocAveCheckADUserAndGroup failed because:" + ex.ToString());
                            ret = "DocAveCheckADUserAndGroup Error: " + ex.Message;
                        }
                        break;
                    }
                    else
                    {
                        ret = "Invalid Domain.";
                        break;
                    }
                }

                // In confirm mode, the reply depends only on whether some child logged on;
                // otherwise ret holds the last failure text.
                if (xe.ChildNodes[0].Name.Equals("AgentConfirmUser", StringComparison.OrdinalIgnoreCase))
                {
                    if (isSuc)
                    {
                        mXmlReturn.SetAttribute("result", isSuc.ToString().ToLower());
                        string message = mXmlReturn.OuterXml;
                        XmlDocument doc = new XmlDocument();
                        XmlElement confirmNode = doc.CreateElement("Confirmation");
                        confirmNode.SetAttribute("message", message);
                        mRequest.SendResponseMessage("<Response type=\"" + "223" + "\">" + confirmNode.OuterXml + "</Response>");
                    }
                    else
                    {
                        this.mRequest.SendErrorMessage(ret);
                    }
                }
                else
                {
                    // The tool's result file is looked for first under <root>\temp, then in the
                    // TEMP folder, and if neither exists a generic error is sent. Whichever path
                    // was tried last is deleted in the finally block, and File.Delete does not
                    // throw for a missing file.
                    string fileName = MainServ.env.mRootDir + "\\temp";
                    tempFile = fileName + "\\CheckADUserAndGroup.ret";

                    if (!File.Exists(tempFile))
                    {
                        fileName = Environment.GetEnvironmentVariable("TEMP");
                        tempFile = fileName + "\\CheckADUserAndGroup.ret";
                        if (!File.Exists(tempFile))
                        {
                            mRequest.SendErrorMessage("CheckADUserAndGroup failed");
                            return;
                        }
                    }
                    string strTemp = File.ReadAllText(tempFile);
                    // Result text Succeed alone means plain success. Succeed followed by a colon
                    // carries data after the first colon, parsed by mode. Text starting with
                    // Error: gives a generic failure, and anything else gives Cannot Find.
                    if (strTemp.StartsWith("Succeed", StringComparison.OrdinalIgnoreCase))
                    {
                        if (strTemp.Equals("Succeed", StringComparison.OrdinalIgnoreCase))
                            mXmlReturn.SetAttribute("result", "true");
                        else if (strTemp.IndexOf(":") != -1)
                        {
                            strTemp = strTemp.Substring(strTemp.IndexOf(":") + 1);
                            int subIndex, snetbios;
                            if (xe.ChildNodes[0].Name.Equals("AgentCheckGroup", StringComparison.OrdinalIgnoreCase))
                            {
                                // Group data reads ###netBios<name>###netBios<display name>: the
                                // name lies between the two markers and the display name runs to
                                // the end. Example: ###netBiosNB###netBiosSales Team gives netBios
                                // nb and displayGroupName Sales Team.
                                subIndex = strTemp.IndexOf("###netBios") + "###netBios".Length;
                                snetbios = strTemp.IndexOf("###netBios", subIndex + 1);
                                int length = snetbios - subIndex;
                                string netbios = strTemp.Substring(subIndex, length);

                                mXmlReturn.SetAttribute("netBios", netbios.ToLower());
                                mXmlReturn.SetAttribute("result", "true");
                                int disindex = snetbios + "###netBios".Length;
                                string displayGroupName = strTemp.Substring(disindex);
                                mXmlReturn.SetAttribute("displayGroupName", displayGroupName);


                            }
                            else if (xe.ChildNodes[0].Name.Equals("AgentCheckUser", StringComparison.OrdinalIgnoreCase))
                            {
                                subIndex = strTemp.IndexOf("###netBios") + "###netBios".Length;
                                // Same layout for a user; here the second marker is searched for
                                // from one character past the start of the first marker.
                                snetbios = strTemp.IndexOf("###netBios", subIndex - 1 - 9 + 1);
                                int length = snetbios - subIndex;
                                string netbios = strTemp.Substring(subIndex, length);

                                mXmlReturn.SetAttribute("netBios", netbios.ToLower());
                                mXmlReturn.SetAttribute("result", "true");
                                int disindex = snetbios + "###netBios".Length;
                                string displayUserName = strTemp.Substring(disindex);
                                mXmlReturn.SetAttribute("displayUserName", displayUserName);
                            }
                            else if (xe.ChildNodes[0].Name.Equals("AgentCheckGroups", StringComparison.OrdinalIgnoreCase))
                            {
                                // Records repeat as
                                // ###displayName:<d>###title:<t>###email:<e>###accountName:<a>,
                                // and the offsets 15, 9, 9 and 15 are those marker lengths. Fields
                                // are searched from the current record's start. The account name
                                // runs to the next ###displayName:, or for the last record to the
                                // end, and each record becomes one TestADGroup child of the
                                // result.
                                int subindex = strTemp.IndexOf("###displayName:");
                                while (subindex >= 0)
                                {
                                    int startIndex = 0;
                                    int indexEnd = 0;
                                    int offset = 0;
                                    string displayName = string.Empty;
                                    string title = string.Empty;
                                    string email = string.Empty;
                                    string accountName = string.Empty;
                                    int subnext = strTemp.IndexOf("###displayName:", subindex + 1);
                                    startIndex = subindex + 15;
                                    indexEnd = strTemp.IndexOf("###title:", subindex);
                                    offset = indexEnd - startIndex;
                                    displayName = strTemp.Substring(startIndex, offset);

                                    startIndex = indexEnd + 9;
                                    indexEnd = strTemp.IndexOf("###email:", subindex);
                                    offset = indexEnd - startIndex;
                                    title = strTemp.Substring(startIndex, offset);

                                    startIndex = indexEnd + 9;
                                    indexEnd = strTemp.IndexOf("###accountName:", subindex);
                                    offset = indexEnd - startIndex;
                                    email = strTemp.Substring(startIndex, offset);
                                    //Get the index.
                                    if (subnext >= 0)
                                    {
                                        startIndex = indexEnd + 15;
                                        indexEnd = subnext;
                                        offset = indexEnd - startIndex;
                                        accountName = strTemp.Substring(startIndex, offset);
                                    }
                                    else
                                    {
                                        startIndex = indexEnd + 15;
                                        accountName = strTemp.Substring(startIndex);
                                        //Last user
                                    }
                                    subindex = subnext;

                                    XmlElement ele = mDoc.CreateElement("TestADGroup");
                                    ele.SetAttribute("displayName", displayName);
                                    ele.SetAttribute("title", title);
                                    ele.SetAttribute("email", email);
                                    ele.SetAttribute("accountName", accountName);
                                    mXmlReturn.AppendChild(ele);
                                }

                            }
                            else if (xe.ChildNodes[0].Name.Equals("AgentCheckUsers", StringComparison.OrdinalIgnoreCase))
                            {
                                // Same record layout for users, producing TestADUser children.
                                int subindex = strTemp.IndexOf("###displayName:");
                                while (subindex >= 0)
                                {
                                    int startIndex = 0;
                                    int indexEnd = 0;
                                    int offset = 0;

                                    string displayName = string.Empty;
                                    string title = string.Empty;
                                    string email = string.Empty;
                                    string accountName = string.Empty;

                                    int subnext = strTemp.IndexOf("###displayName:", subindex + 1);
                                    startIndex = subindex + 15;
                                    indexEnd = strTemp.IndexOf("###title:", subindex);
                                    offset = indexEnd - startIndex;
                                    displayName = strTemp.Substring(startIndex, offset);

                                    startIndex = indexEnd + 9;
                                    indexEnd = strTemp.IndexOf("###email:", subindex);
                                    offset = indexEnd - startIndex;
                                    title = strTemp.Substring(startIndex, offset);

                                    startIndex = indexEnd + 9;
                                    indexEnd = strTemp.IndexOf("###accountName:", subindex);
                                    offset = indexEnd - startIndex;
                                    email = strTemp.Substring(startIndex, offset);

                                    if (subnext >= 0)
                                    {
                                        startIndex = indexEnd + 15;
                                        indexEnd = subnext;
                                        offset = indexEnd - startIndex;
                                        accountName = strTemp.Substring(startIndex, offset);
                                    }
                                    else
                                    {
                                        startIndex = indexEnd + 15;
                                        accountName = strTemp.Substring(startIndex);
                                        //Last user
                                    }
                                    subindex = subnext;

                                    XmlElement ele = mDoc.CreateElement("TestADUser");
                                    ele.SetAttribute("displayName", displayName);
                                    ele.SetAttribute("title", title);
                                    ele.SetAttribute("email", email);
                                    ele.SetAttribute("accountName", accountName);
                                    mXmlReturn.AppendChild(ele);
                                }
                            }
                            else
                            {
                                // Other modes, such as AgentCheckLogin, return the text after the
                                // colon as the result attribute.
                                mXmlReturn.SetAttribute("result", strTemp);
                            }
                        }

                        // The TestAD XML travels as the escaped message attribute of a
                        // Confirmation element.
                        string message = mXmlReturn.OuterXml;
                        XmlDocument doc = new XmlDocument();
                        XmlElement confirmNode = doc.CreateElement("Confirmation");
                        confirmNode.SetAttribute("message", message);
                        mRequest.SendResponseMessage("<Response type=\"" + "223" + "\">" + confirmNode.OuterXml + "</Response>");
                    }
                    else if (!strTemp.StartsWith("Error:"))
                    {
                        mRequest.SendErrorMessage("Cannot Find");
                    }
                    else
                    {
                        mRequest.SendErrorMessage("CheckADUserAndGroup failed");
                    }
                }
            }
            catch (Exception ex)
            {
                mLog.Error("CheckUserAndGroup failed. Reason: " + ex.ToString());
                mRequest.SendErrorMessage(ex.ToString());
                return;
            }
            finally
            {
                if (!string.IsNullOrEmpty(tempFile))
                {
                    File.Delete(tempFile);
                }
            }
        }

        /// <summary>
        /// Check whether the user domain name is a netbios name. If not, convert to a netbios name and set to xml return document.
        /// </summary>
        private bool HandleDomainName(string userName, string userDomain, string userPassword)
        {
            // Resolves userDomain to an Active Directory domain and stores fullDomainName and
            // netBios on mXmlReturn. It returns false only when the domain cannot be resolved. A
            // name without a dot is taken as a NetBIOS name and paired with the resolved DNS name.
            // A dotted name is kept as the full name, and its NetBIOS name is looked up in the
            // Partitions container. Later failures fall back to userDomain for both values and
            // still return true.
            try
            {
                int index = userDomain.IndexOf('.');
                string tempDomainName = string.Empty;
                try
                {
                    DirectoryContext context = new DirectoryContext(DirectoryContextType.Domain, userDomain);
                    Domain domain = Domain.GetDomain(context);
                    tempDomainName = domain.Name;
                }
                catch(Exception ex)
                {
                    mLog.Log("Invalid Domain." + ex.ToString(), EventLogEntryType.Error);
                    return false;
                }
                if (index < 0) // input a netbios name
                {
                    mXmlReturn.SetAttribute("fullDomainName", tempDomainName.ToLower());
                    mXmlReturn.SetAttribute("netBios", userDomain.ToLower());

                }
                else
                {
                    string netbios = string.Empty;
                    string[] domainArray = userDomain.Split(new char[] { '.' }, StringSplitOptions.RemoveEmptyEntries);
                    StringBuilder sb = new StringBuilder();
                    // Example: a.b builds an LDAP path ending in
                    // CN=Partitions,CN=Configuration,DC=a,DC=b, which is searched with the
                    // supplied account for entries that have a netbiosname.
                    sb.Append("LDAP://CN=Partitions,CN=Configuration");
                    foreach (string subDomain in domainArray)
                    {
                        sb.Append(",DC=" + subDomain);
                    }
                    DirectoryEntry rootDe = new DirectoryEntry(sb.ToString(), userName, userPassword);
                    DirectorySearcher ds = new DirectorySearcher(rootDe);
                    ds.Filter = "netbiosname=*";
                    ds.PropertiesToLoad.Add("cn");
                    SearchResultCollection search = ds.FindAll();
                    if (search.Count > 0)
                    {
                        // Each entry's cn is resolved as a domain, and the one whose DNS name
                        // equals the resolved domain supplies the NetBIOS name; if none matches,
                        // netBios is stored empty.
                        for (int j = 0; j < search.Count; j++)
                        {
                            try
                            {
                                ResultPropertyValueCollection col = search[j].Properties["CN"];
                                DirectoryContext context = new DirectoryContext(DirectoryContextType.Domain, col[0].ToString());
                                Domain domain = Domain.GetDomain(context);

                                if (tempDomainName == domain.Name)
                                {
                                    netbios = col[0].ToString();
                                }
                            }
                            catch
                            {
                            }
                        }
                    }
                    mXmlReturn.SetAttribute("fullDomainName", userDomain.ToLower());
                    mXmlReturn.SetAttribute("netBios", netbios.ToLower());
                }
            }
            catch (Exception ex)
            {
                mLog.Log("HandleDomainName: " + ex.ToString(), EventLogEntryType.Information);
                mXmlReturn.SetAttribute("fullDomainName", userDomain.ToLower());
                mXmlReturn.SetAttribute("netBios", userDomain.ToLower());
            }
            return true;
        }

        /// <summary>
        /// Lists the content databases of a web application by running a helper under the account
        /// named by userInfoId, with the URL as its argument. The helper is
        /// DocAve.SP2010.GetContentDatabase.exe for SharePoint 2010 and DocPriteVel.exe otherwise.
        /// A non-zero exit code or a launch failure sends an error; otherwise
        /// data\ContentDatabase.txt is loaded as XML and sent as the reply. An unknown account
        /// leaves the credentials empty.
        /// </summary>
        public void ProcessGetContentDatebase(XmlNode xe)
        {
            AveCrypto acrypto = new AveCrypto();
            string webApplicationUrl = string.Empty;
            string domain = string.Empty;
            string username = string.Empty;
            string password = string.Empty;
            try
            {
                XmlDocument readerxe = new XmlDocument();
                readerxe.LoadXml(xe.OuterXml);
                XmlNode agentinfo = readerxe.GetElementsByTagName("AgentInfo")[0];
                AgentAccountInfo agentAccountInfo = MainServ.GetUserServiceInfo(agentinfo.Attributes["userInfoId"].Value);
                if (agentAccountInfo != null)
                {
                    domain = agentAccountInfo.mDomain;
                    username = agentAccountInfo.mUser;
                    password = acrypto.Decrypt(agentAccountInfo.mPassword);
                }

                XmlNode SPContentdbatabase = readerxe.GetElementsByTagName("SPContentDBRequest")[0];
                webApplicationUrl = SPContentdbatabase.Attributes["webAppUrl"].Value;

                string processory = string.Empty;

                // A fresh ServiceEnvironment is loaded to read the SharePoint type, rather than
                // using MainServ.env.
                ServiceEnvironment env = new ServiceEnvironment();
                env.initialize();
                if (env.mSPSType == ServiceEnvironment.SPSType.SPS2010)
                {
                    processory = MainServ.env.mRootDir + "\\bin\\DocAve.SP2010.GetContentDatabase.exe";
                }
                else
                {
                    processory = MainServ.env.mRootDir + "\\bin\\DocPriteVel.exe";
                }

                string ciRequest = string.Empty;
                ciRequest = MainServ.env.mRootDir + "\\data\\ContentDatabase.txt";
                StartProcess anyPro = new StartProcess(domain, username, password, null, null);

                try
                {
                    int res = anyPro.StartAndGetExitCode(processory, webApplicationUrl);
                    if (res != 0)
                    {
                        mLog.Error("DocPriteVel failed.");
                        mRequest.SendErrorMessage("DocPriteVel failed.");
                        return;
                    }
                }
                catch (Exception error)
                {
                    mLog.Warn("DocPriteVel failed because:" + error.ToString());
                    string ret = "DocPriteVel Error: " + error.Message;
                    mRequest.SendErrorMessage(ret);
                    return;
                }

                XmlDocument readContenDBerer = new XmlDocument();
                readContenDBerer.Load(ciRequest);

                mRequest.SendResponseMessage(readContenDBerer.OuterXml);
            }
            catch (Exception ex)
            {
                mLog.Error("DocPriteVel failed. Reason: " + ex.ToString());
                mRequest.SendErrorMessage(ex.ToString());
                return;
            }
        }

        /// <summary>
        /// ProcessInstallSolution
        /// </summary>
        public void ProcessInstallSolution(XmlNode xe)
        {
            // Runs DocRenteLio.exe to list web applications or to install or uninstall a solution,
            // then turns its tab-separated result file into a type-230 reply. The result file is
            // read from the configured temp folder, or from its default directory when none is
            // set.
            string domain = string.Empty;
            string user = string.Empty;
            string password = string.Empty;
            AveCrypto acrypto = new AveCrypto();
            StreamReader reader = null;
            string tempPath = string.Empty;
            TempFolder folder = GlobalCounter.GetTempFolder();
            if (string.IsNullOrEmpty(folder.Path))
            {
                tempPath = folder.DefaultDir;
            }
            else
            {
                tempPath = folder.Path;
            }
            try
            {
                XmlDocument xd = new XmlDocument();
                xd.LoadXml(xe.OuterXml);
                XmlNode xn = xd.GetElementsByTagName("AgentInfo")[0];
                AgentAccountInfo accInfo = MainServ.GetUserServiceInfo(xn.Attributes["userInfoId"].Value);
                if (accInfo != null)
                {
                    domain = accInfo.mDomain;
                    user = accInfo.mUser;
                    password = acrypto.Decrypt(accInfo.mPassword);
                }
                string processory = MainServ.env.mRootDir + "\\bin\\DocRenteLio.exe";
                string parameters = string.Empty;
                string result = string.Empty;
                string path = string.Empty;
                string start = string.Empty;
                string end = string.Empty;
                if (xe.ChildNodes[0].Name.Equals("AgentLoadWebApp", StringComparison.OrdinalIgnoreCase))
                {
                    parameters = "LoadWebApp";
                    path = tempPath + "\\WebAppcation.list";
                    start = "<AgentLoadWebApp>";
                    end = "</AgentLoadWebApp>";
                }
                else
                {
                    if (xe.ChildNodes[0].Name.Equals("AgentInstallSln", StringComparison.OrdinalIgnoreCase))
                    {
                        parameters = "InstallSln";
                        path = tempPath + "\\InstallSln.ret";
                        start = "<AgentInstallSln>";
                        end = "</AgentInstallSln>";
                    }
                    else
                    {
                        parameters = "UnInstallSln";
                        path = tempPath + "\\UnInstallSln.ret";
                        start = "<AgentUnInstallSln>";
                        end = "</AgentUnInstallSln>";
                    }

                    // Install and uninstall arguments are the mode, the selectAll value and each
                    // WebAppInfo url, separated by spaces, such as InstallSln true u1 u2;
                    // LoadWebApp takes no further arguments.
                    parameters = parameters + " " + xe.ChildNodes[0].Attributes["selectAll"].Value;

                    foreach (XmlNode webApp in xd.GetElementsByTagName("WebAppInfo"))
                    {
                        parameters = parameters + " " + webApp.Attributes["url"].Value;
                    }
                }

                StartProcess anyPro = new StartProcess(domain, user, password, null, null);

                try
                {
                    int res = anyPro.StartAndGetExitCode(processory, parameters);
                    if (res != 0)
                    {
                        mLog.Error("DocRenteLio failed.");
                        mRequest.SendErrorMessage("DocRenteLio failed.");
                        return;
                    }
                }
                catch (Exception error)
                {
                    mLog.Warn("DocRenteLio failed because:" + error.ToString());
                    string ret = "DocRenteLio Error: " + error.Message;
                    mRequest.SendErrorMessage(ret);
                    return;
                }

                // Each result line holds url, installed and execSuccessful separated by tabs; a
                // line with fewer than three fields throws, and the whole request is answered with
                // an error.
                reader = new StreamReader(path);
                XmlDocument xWriter = new XmlDocument();
                xWriter.LoadXml(String.Format("<Response type=\"230\">{0}{1}</Response>", start, end));
                while (!reader.EndOfStream)
                {
                    string s = reader.ReadLine();
                    XmlElement _root1 = xWriter.CreateElement("WebAppInfo");
                    _root1.SetAttribute("url", s.Split('\t')[0]);
                    _root1.SetAttribute("installed", s.Split('\t')[1]);
                    _root1.SetAttribute("execSuccessful", s.Split('\t')[2]);
                    // ChildNodes[0].ChildNodes[0] is the mode element inside Response, so entries
                    // nest as Response, then the mode element such as AgentInstallSln, then
                    // WebAppInfo.
                    xWriter.ChildNodes[0].ChildNodes[0].AppendChild(_root1);
                }

                mRequest.SendResponseMessage(xWriter.OuterXml);
            }
            catch (Exception ex)
            {
                mLog.Error("DocRenteLio failed. Reason: " + ex.ToString());
                mRequest.SendErrorMessage(ex.ToString());
                return;
            }
            finally
            {
                if (reader != null)
                {
                    reader.Close();
                }
            }
        }
        #region HA

        /// <summary>
        /// Stand by control message from APVCS service.
        /// </summary>
        bool ProcessStandbyControlMessage(XmlNode xe)
        {
            // Records a standby manager address in VCEnv.cfg. The host and port come from the
            // first child, and they are written as HAHost and HAPort of the VaultServer element
            // unless both names resolve to the same first IPv4 address. Success is confirmed with
            // a type-119 reply either way; failures send the exception text and return false.
            bool isSuc = false;
            try
            {
                string envConfig = MainServ.env.mRootDir + "\\data\\VCEnv.cfg";
                XmlDocument doc = new XmlDocument();
                doc.Load(envConfig);
                //it must be only one "standby" element.
                string standbyIP = xe.FirstChild.Attributes["host"].Value;
                string standbyPort = xe.FirstChild.Attributes["port"].Value;


                XmlElement vaultEl = doc.GetElementsByTagName("VaultServer")[0] as XmlElement;
                string vaultIP = vaultEl.Attributes["host"].Value;
                // Both names are resolved through DNS, so a host that cannot be resolved ends in
                // the catch.
                IPHostEntry vaulthost = Dns.GetHostByName(vaultIP);
                IPHostEntry standbyhost = Dns.GetHostByName(standbyIP);
                if (!IsSameHost(vaulthost, standbyhost))
                {
                    if (vaultEl.Attributes["HAHost"] != null)
                    {
                        vaultEl.Attributes["HAHost"].Value = standbyIP;
                    }
                    else
                    {
                        vaultEl.SetAttribute("HAHost", standbyIP);
                    }
                    if (vaultEl.Attributes["HAPort"] != null)
                    {
                        vaultEl.Attributes["HAPort"].Value = standbyPort;
                    }
                    else
                    {
                        vaultEl.SetAttribute("HAPort", standbyPort);
                    }
                    doc.Save(envConfig);
                }
                string result = "<Response type=\"119\">"
                        + "<Confirmation message=\"succeed\"/></Response>";
                mRequest.SendResponseMessage(result);
                isSuc = true;

            }
            catch (Exception ex)
            {
                mLog.Warn("ProcessStandbyControlMessage Error: "+ ex.Message +  ex.StackTrace);
                mRequest.SendErrorMessage(ex.Message + ex.StackTrace);
                isSuc = false;
            }
            return isSuc;
        }

        /// <summary>
        /// to determin whether two ip address is same.
        /// </summary>
        private bool IsSameHost(IPHostEntry host1, IPHostEntry host2)
        {
            // Compares only the first IPv4 address of each entry: true requires both entries to
            // have one and the two to be equal, so entries with only IPv6 addresses never match.
            IPAddress ip1 = null;
            IPAddress ip2 = null;
            foreach (IPAddress ip in host1.AddressList)
            {
                if (ip.AddressFamily == System.Net.Sockets.AddressFamily.InterNetwork)
                {
                    ip1 = ip;
                    break;
                }
            }
            foreach (IPAddress ip in host2.AddressList)
            {
                if (ip.AddressFamily == System.Net.Sockets.AddressFamily.InterNetwork)
                {
                    ip2 = ip;
                    break;
                }
            }
            if (ip1 != null && ip1.Equals(ip2))
            {
                return true;
            }
            return false;
        }

        #endregion HA

        /// <summary>
        /// Decides whether a raw message goes to the SharePoint 2010 handler. Messages for the main
        /// service return false: FileTransfer, Connect and MQConnect roots, or a Request whose
        /// first child is one of the listed commands. A Request whose agentType2010 is absent, 0 or
        /// -1 also returns false. Everything else, other root names included, is passed to
        /// SP2010AgentDLLMainEntry with the connection and returns true.
        /// </summary>
        private bool PreProcessSP2010Message(string reqXml, AveNetwork network)
        {
            XmlDocument reqXd = new XmlDocument();
            // The resolver is disabled so that loading the message does not fetch external DTDs or
            // entities.
            reqXd.XmlResolver = null;
            reqXd.LoadXml(reqXml);
            string rootName = reqXd.DocumentElement.Name;
            if (String.Compare(rootName, "FileTransfer", StringComparison.OrdinalIgnoreCase) == 0
                || String.Compare(rootName, "Connect", StringComparison.OrdinalIgnoreCase) == 0
                || String.Compare(rootName, "MQConnect", StringComparison.OrdinalIgnoreCase) == 0)
            {
                //process at main service
                return false;
            }
            if (String.Compare(rootName, "Request", StringComparison.OrdinalIgnoreCase) == 0)
            {
                string tagName2 = reqXd.DocumentElement.ChildNodes[0].Name;
                if (String.Compare(tagName2, "PatchRequest", StringComparison.OrdinalIgnoreCase) == 0
                || String.Compare(tagName2, "IsAlive", StringComparison.OrdinalIgnoreCase) == 0
                || String.Compare(tagName2, "LogCollect", StringComparison.OrdinalIgnoreCase) == 0
                || String.Compare(tagName2, "AgentVerification", StringComparison.OrdinalIgnoreCase) == 0
                || String.Compare(tagName2, "ProcessControl", StringComparison.OrdinalIgnoreCase) == 0
                || String.Compare(tagName2, "Control", StringComparison.OrdinalIgnoreCase) == 0
                || String.Compare(tagName2, "LogControl", StringComparison.OrdinalIgnoreCase) == 0
                || String.Compare(tagName2, "ResetIISRequest", StringComparison.OrdinalIgnoreCase) == 0
                || String.Compare(tagName2, "AgentTypeVerification", StringComparison.OrdinalIgnoreCase) == 0
                || String.Compare(tagName2, "CheckJob", StringComparison.OrdinalIgnoreCase) == 0
                || String.Compare(tagName2, "WindowsInfo", StringComparison.OrdinalIgnoreCase) == 0
                || String.Compare(tagName2, "AgentCacheSettinges", StringComparison.OrdinalIgnoreCase) == 0
                || String.Compare(tagName2, "BIUser", StringComparison.OrdinalIgnoreCase) == 0
                || String.Compare(tagName2, "AgentCountBrowser", StringComparison.OrdinalIgnoreCase) == 0
                || String.Compare(tagName2, "AgentConfirmUser", StringComparison.OrdinalIgnoreCase) == 0
                || String.Compare(tagName2, "StandbyControlMessage", StringComparison.OrdinalIgnoreCase) == 0
                || String.Compare(tagName2, "UserInfoId", StringComparison.OrdinalIgnoreCase) == 0)
                {
                    return false;
                }
               
            }
            if (String.Compare(rootName, "Request", StringComparison.OrdinalIgnoreCase) == 0)
            {
                string agentType = reqXd.DocumentElement.GetAttribute("agentType2010");
                if (string.IsNullOrEmpty(agentType))
                {
                    return false;
                }
                // A non-numeric agentType2010 throws here, and Run reports it.
                long longagentType = long.Parse(agentType);
                 if (longagentType == 0 || longagentType == -1)
                {
                    return false;
                }
                 
            }
            SP2010AgentDLLMainEntry.Process(reqXml, network);
            return true;
        }



        /// <summary>
        /// Entry point for the connection; exactly one message is read. closeSocket starts true and
        /// is cleared only by Connect or MQConnect type 0, which keep the connection open for other
        /// code; otherwise the connection is shut down after all top-level elements are handled.
        /// Any exception is logged, reported to the caller, and closes the connection.
        /// </summary>
        public void Run()
        {
            string requestMessage;
            XmlDocument doc;
            bool closeSocket;
            try
            {
                mRequest.mNetwork = AveNetwork.WrapExistConnection(mTcp);
                requestMessage = mRequest.mNetwork.ReceiveMessage();
                doc = new XmlDocument();

                // When the SP2010 handler takes the message, Run returns without shutting down the
                // connection.
                if (this.PreProcessSP2010Message(requestMessage, mRequest.mNetwork))
                {
                    return;
                }

                mRequest.ReadStreamToXmlDoc(requestMessage, doc);
                closeSocket = true;
                // Only element nodes are dispatched; an XML declaration or comments at the top
                // level are skipped.
                foreach (XmlNode xe in doc.ChildNodes)
                {
                    if (xe.NodeType == XmlNodeType.Element)
                    {
                        if (xe.Name.Equals("FileTransfer", StringComparison.OrdinalIgnoreCase))
                        {//file transfer
                            AveAgentFileReceiver.ProcessFileMessage(mRequest, xe);
                        }
                        else if (xe.Name.Equals("Connect", StringComparison.OrdinalIgnoreCase))
                        {//In local dispatch, agent can provide some services to GUI
                            // The agent-to-agent code takes over this connection, so it stays open
                            // after Run finishes.
                            closeSocket = false;
                            AgentToAgentCommunication.ConnectToAPVCService(xe, mRequest.mNetwork);
                        }
                        else if (xe.Name.Equals("MQConnect", StringComparison.OrdinalIgnoreCase))
                        {
                            this.ProcessMQConnectMessage(xe, ref closeSocket);
                        }
                        else if (xe.Name.Equals("Request", StringComparison.OrdinalIgnoreCase))
                        {
                            ProcessRequestMessage(xe);
                        }
                    }
                }
                if (closeSocket)
                {
                    mRequest.mNetwork.Shutdown();
                }
            }
            catch (Exception e)
            {
                mLog.Log(JallaZa.Error, "GuiService001222",
                    e.Message, e.StackTrace);
                string emsg = "Exception in processing a request:" + e.Message;
                mLog.Log(JallaZa.Error, "GuiService001226", emsg);

                mRequest.SendErrorMessage(e.Message);

                // mNetwork is cleared after shutdown; if WrapExistConnection itself failed, it is
                // still null and nothing is closed here.
                if (mRequest.mNetwork != null)
                {
                    mRequest.mNetwork.Shutdown();
                    mRequest.mNetwork = null;
                }
            }
        }
    }

}

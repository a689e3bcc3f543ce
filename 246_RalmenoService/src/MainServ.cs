/*
 * Runs the agent service's network front end. The constructor sets up the shared
 * ServiceEnvironment once. Run then clears old job and temp data, loads stored accounts, starts
 * the background workers, registers with the configured server when it answers, and finally
 * accepts TCP connections, giving each one to a GuiService on its own thread. Static fields hold
 * the environment, the account stores and the credentials read by all these threads. Several
 * methods send the same agent-info request to env.mServerName:env.mPort; when that fails, they
 * fall back to the local data\AgentAccount.txt file that IsServerAvailable writes. Stop clears
 * mServerOn and stops the listener, which makes the blocked accept in Run throw and end.
 */
using System;
using System.Data;
using System.Diagnostics;
using System.IO;
using System.Management;
using System.Net.Sockets;
using System.Net;
using System.Text;
using System.ServiceProcess;
using System.Reflection;
using System.Threading;
using System.Xml;
using Ralmeno.Common;
using Microsoft.Win32;

#pragma warning disable
namespace Ralmeno.Service
{
    /// <summary>
    /// Summary description for MainServ.
    /// </summary>
    [AveVersion("$Revision: 118117 $")]
    public class MainServ
    {
        /// <summary>
        /// Created in Run and bound to mIPAddr and env.mMyPort. If Stop runs before Run has created
        /// it, the empty catch in Stop absorbs the failed call.
        /// </summary>
        private TcpListener mTcpServer;
        /// <summary>
        /// The logger is obtained for the declaring type through reflection, so every instance and
        /// every worker thread shares this one logger.
        /// </summary>
        static EvtaBex mLog = EvtaBex.GetInstance(MethodInfo.GetCurrentMethod().DeclaringType);
        /// <summary>
        /// This is the shared account store. GetUserServiceInfo reads it and refills it through
        /// AveGetUser.RequestUser when a lookup misses. Run may replace it with the accounts loaded
        /// from Agent.dat, and IsServerAvailable adds or updates its DefaultAgentUser entry and
        /// saves it.
        /// </summary>
        public static AgentAccounts accounts = AgentAccounts.GetInstance();

        // WSaccounts contains ReplicatorWS account only
        public static AgentAccounts WBaccounts = null;

        /// <summary>
        /// Agent environment settings.
        /// </summary>
        public static ServiceEnvironment env = null;

        /// <summary>
        /// Run sets this true just after the listener starts, and Stop clears it. The accept loop
        /// reads it only after AcceptSocket returns, so clearing it alone does not wake a blocked
        /// accept.
        /// </summary>
        public static bool mServerOn = false;

        /// <summary>
        /// Retention in days for CleanTempFiles. It starts at 7 and is re-read from the
        /// tempFileSaveDays attribute on every pass. If reading fails, the last good value stays in
        /// use.
        /// </summary>
        private int DELDAYS = 7;

        /// <summary>
        /// Overwritten on every accepted connection, so it holds the address of the most recent
        /// client. It is shared by all threads and is not tied to any single GuiService.
        /// </summary>
        public static string RemoteServerIP = null;

        /// <summary>
        /// Copied from env.mIsIPv6 in the constructor. When it is true, the constructor also
        /// switches mIPAddr to the IPv6 wildcard.
        /// </summary>
        public static bool mIsIPv6 = false;

        /// <summary>
        /// The listener address. By default the listener accepts on every IPv4 interface; IPv6Any
        /// replaces this when the environment asks for IPv6.
        /// </summary>
        public static IPAddress mIPAddr = IPAddress.Any;

        /// <summary>
        /// These three stay null unless Agent.dat exists and env.isSendUser is set. If the
        /// DefaultAgentUser lookup throws, they become empty strings. They are passed unchanged to
        /// Communication.RegisterServer.
        /// </summary>
        public static string AgentDomain = null;
        public static string AgentUser = null;
        public static string AgentPwd = null;

        /// <summary>
        /// Filled the same way as the agent credentials, but from the ReplicatorWS entry of
        /// AgentWebService.dat, and only when env.isChangeRWS is set.
        /// </summary>
        public static string WBDomain = null;
        public static string WBUser = null;
        public static string WBPwd = null;

        /// <summary>
        /// Daedline to settle jobhistory files
        /// </summary>
        public static DateTime mLastJobRetentionTime;

        /// <summary>
        /// Marks whether agent is a remote agent
        /// </summary>
        public static bool RemoteAgent = false;
        /// <summary>
        /// Constructor.
        /// </summary>
        public MainServ()
        {
            string str = "";
            if (str.LastIndexOf("/") > 0 && mLog.IsDebugEnabled)
            {
                mLog.Log((JallaZa)3, "MainServ00000066", "");
            }
            try
            {
                // env is assigned before initialize runs. If initialize or a later step throws,
                // env stays non-null, so later constructors skip this whole block and do not retry
                // it.
                if (env == null)
                {
                    env = new ServiceEnvironment();
                    env.initialize();
                    // The event log uses mProductEvent as its log name, the local machine ".", and
                    // mProductEvent plus " Service" as its source. It therefore depends on
                    // initialize having filled mProductEvent.
                    env.mLog = new EventLog(env.mProductEvent, ".", env.mProductEvent + " Service");
                    mIsIPv6 = env.mIsIPv6;
                    // This must run before Run creates the listener, because Run binds the
                    // listener to mIPAddr.
                    if (mIsIPv6)
                        mIPAddr = IPAddress.IPv6Any;
                    if (mLog.IsDebugEnabled)
                        mLog.Log((JallaZa)2, "MainServ00000077", env.mProductEvent);
                    // Runs only on the first initialization, so leftover helper processes from an
                    // earlier run are killed before any new ones start.
                    KillOldBrowsers();
                }
            }
            catch (Exception ex)
            {
                // Any failure here is only logged, so construction always succeeds. Run still
                // reads env afterwards, and a null env would make it throw.
                mLog.Log((JallaZa)0, "MainServ00000086", ex.Message, ex.StackTrace);
            }
        }

        /// <summary>
        /// Scans every process on the machine. A process is killed when its name, which has no .exe
        /// extension, matches one of the six listed names, ignoring case.
        /// </summary>
        private void KillOldBrowsers()
        {
            Process[] processes = Process.GetProcesses();
            foreach (Process p in processes)
            {
                if (p.ProcessName.Equals("DocAveSP2007Browser", StringComparison.OrdinalIgnoreCase)
                    || p.ProcessName.Equals("DocAveReplicatorBrowser", StringComparison.OrdinalIgnoreCase)
                    || p.ProcessName.Equals("DocAveContentManager2007Browser", StringComparison.OrdinalIgnoreCase)
                    || p.ProcessName.Equals("DocAveSPFarm2007FEWBrowser", StringComparison.OrdinalIgnoreCase)
                    || p.ProcessName.Equals("DocAveSmsAveSPFarm2007FEWBrowser", StringComparison.OrdinalIgnoreCase)
                    || p.ProcessName.Equals("DocAveSP2007ComArchBrowser", StringComparison.OrdinalIgnoreCase))
                {
                    try
                    {
                        // Kill can throw, for example when the process has already exited or
                        // access is denied. Each failure is logged and the scan moves on to the
                        // next process.
                        p.Kill();
                    }
                    catch (Exception ex)
                    {
                        mLog.Log((JallaZa)0, "MainServ00000104", p.ProcessName, ex.Message, ex.StackTrace);
                    }
                }
            }
        }

        /// <summary>
        /// Starts the CheckSite executable from the bin folder, passing the root directory as its
        /// only argument, and does not wait for it to finish. Nothing happens if the file is
        /// absent.
        /// </summary>
        private void CheckSite()
        {
            if (File.Exists(env.mRootDir + "\\bin\\DocAveSP2007CheckSite.exe"))
                Process.Start(env.mRootDir + "\\bin\\DocAveSP2007CheckSite.exe", env.mRootDir);
        }

        /// <summary>
        /// Runs for the life of the service on its own thread, one pass every two hours (2 × 3600 ×
        /// 1000 = 7,200,000 ms). Each pass re-reads the retention, picks the folder, deletes files
        /// and subfolders older than DELDAYS, then sleeps. An exception outside the inner try exits
        /// the loop, and the thread ends for good.
        /// </summary>
        private void CleanTempFiles()
        {
            try
            {
                while (true)
                {
                    XmlNode node;
                    try
                    {
                        // If the node or the tempFileSaveDays attribute is missing, or the value
                        // is not an integer, the exception lands in the catch below and DELDAYS
                        // keeps its previous value.
                        node = GetParameter.ReadVCEnv();
                        DELDAYS = Convert.ToInt32(node.Attributes["tempFileSaveDays"].Value);
                    }
                    catch (Exception ex)
                    {

                        mLog.Info("Get tempfile save days error:" + ex.ToString());
                    }
                    string strUser = string.Empty;
                    string strPassword = string.Empty;

                    AveCrypto ave = new AveCrypto();
                    string tempdir = "";
                    // An empty configured path falls back to DefaultDir. Both branches below may
                    // then replace this folder with env.mNetLocation.
                    TempFolder tempConfig = GlobalCounter.GetTempFolder();
                    if (string.IsNullOrEmpty(tempConfig.Path))
                    {
                        tempdir = tempConfig.DefaultDir;
                    }
                    else
                    {
                        tempdir = tempConfig.Path;
                    }
                    String mTempDir = tempdir;
                    // Only the text "false", in any case, takes the network-share route. Any other
                    // value uses the local or network folder without logging on to a share.
                    if (env._mdefaultlogin.Equals("false", StringComparison.OrdinalIgnoreCase))
                    {
                        mTempDir = env.mNetLocation;
                        // The share credentials come from the NetAgentUser account, and the stored
                        // password is decrypted before use.
                        AgentAccountInfo info = GetUserServiceInfo("NetAgentUser");

                        strUser = info.mDomain + "\\" + info.mUser;
                        strPassword = ave.Decrypt(info.mPassword);

                        // Tries up to 50 times, 3 seconds apart, so a share that never connects
                        // holds this pass for about 150 seconds.
                        int ret = TrySetupNetTimes(mTempDir, strUser, strPassword);
                        if (ret != 0)
                        {
                            mLog.Warn("Can't connect " + mTempDir);
                            // A failed connection skips all deletion for this pass and waits the
                            // full two hours before the next try.
                            Thread.Sleep(2 * 3600 * 1000);
                            continue;
                        }
                    }
                    else
                    {
                        // With the default login, a configured network location still takes
                        // precedence over the temp folder chosen above.
                        if (!String.IsNullOrEmpty(env.mNetLocation))
                            mTempDir = env.mNetLocation;
                    }


                    DirectoryInfo dir = new DirectoryInfo(mTempDir);
                    foreach (FileInfo fi in dir.GetFiles())
                    {
                        // Files are aged by last access time. Example: with DELDAYS = 7, a file
                        // last accessed 8 days ago has a deadline one day in the past and is
                        // deleted. A file read 2 days ago is kept.
                        if (fi.LastAccessTime.AddDays(DELDAYS) < DateTime.Now)
                            File.Delete(fi.FullName);
                    }
                    string[] subdir = Directory.GetDirectories(mTempDir);
                    foreach (string sdir in subdir)
                    {
                        DirectoryInfo subtempdir = new DirectoryInfo(sdir);
                        // Subfolders are aged by creation time, not access, and are deleted with
                        // everything inside them. A folder created 10 days ago is removed when
                        // DELDAYS is 7, even if it is still in use.
                        if (subtempdir.CreationTime.AddDays(DELDAYS) < DateTime.Now)
                            Directory.Delete(sdir, true);
                    }

                    Thread.Sleep(2 * 3600 * 1000);
                }
            }
            catch (Exception ex)
            {
                // Reaching this handler ends the cleanup thread. No further passes run until the
                // service restarts.
                mLog.Log((JallaZa)1, "MainServ00000165", ex.ToString());
            }
        }

        /// <summary>
        /// 
        /// </summary>
        /// <param name="strStorePath"></param>
        /// <param name="strDomainUser"></param>
        /// <param name="strPassword"></param>
        /// <returns></returns>
        private static int TrySetupNetTimes(String strStorePath, String strDomainUser, String strPassword)
        {
            // Returns the first 0 from SetupNetShare, or after 50 failures the last code that was
            // returned. If every attempt threw, it returns -1, because a throwing attempt leaves
            // ret unchanged.
            int i = 50, ret = -1;
            while (i > 0)
            {
                try
                {
                    // A throw keeps the code from the previous attempt, so the value returned may
                    // come from an earlier call than the last one.
                    ret = Impersonator.SetupNetShare(strStorePath, strDomainUser, strPassword);
                }
                catch (Exception ex)
                {
                    mLog.Warn("Error when reset netshared. " + ex.ToString());
                }
                if (ret == 0)
                    break;
                --i;
                // The pause also follows the final failed attempt, which adds 3 seconds before the
                // failure is returned.
                Thread.Sleep(3000);
            }
            return ret;
        }

        /// <summary>
        /// Startup order matters here. Old data is cleared first, then accounts are loaded, the
        /// cleanup thread starts, and the listener opens. Registration and the background services
        /// follow, and only then does the blocking accept loop begin. The method returns only after
        /// shutdown, a failed registration, or an error.
        /// </summary>
        public void Run()
        {
            try
            {
                // Clears expired job folders before serving. The next line sets the baseline for
                // the once-a-day DeleteJobFile check in the accept loop.
                DeleteTempFile();
                mLastJobRetentionTime = DateTime.Now;
                RegistryKey configLocation;
                String install = null;

                // The registry key depends on env.mSPSType, and the last branch reads a different
                // key and the value "Location". A missing key makes OpenSubKey return null, and
                // the resulting exception is swallowed below, so only the CheckSite launch is
                // skipped.
                if (env.mSPSType == ServiceEnvironment.SPSType.MOSS2007)//If the SharePoint version is 2007
                {
                    configLocation = Registry.LocalMachine.OpenSubKey("SOFTWARE\\Microsoft\\Shared Tools\\Web Server Extensions\\12.0");
                    install = configLocation.GetValue("SharePoint").ToString();
                }
                else if (env.mSPSType == ServiceEnvironment.SPSType.SP2010)//If the SharePoint version is 2010
                {
                    configLocation = Registry.LocalMachine.OpenSubKey("SOFTWARE\\Microsoft\\Shared Tools\\Web Server Extensions\\14.0");
                    install = configLocation.GetValue("SharePoint").ToString();
                }
                else//If the SharePoint version is 2013
                {
                    configLocation = Registry.LocalMachine.OpenSubKey("SOFTWARE\\Microsoft\\Shared Tools\\Web Server Extensions\\4.0");
                    install = configLocation.GetValue("Location").ToString();
                }
 

                // CheckSite is launched on its own thread only for the MOSS2007 type, so a slow
                // helper start cannot hold up the listener.
                if (install != null && env.mSPSType == ServiceEnvironment.SPSType.MOSS2007)
                {
                    //While the Productclassification is MOSS(2007)
                    Thread checkSite = new Thread(CheckSite);
                    checkSite.Start();
                }
            }
            catch
            {
                // not a moss or wss v3 server
            }

            // When Agent.dat exists, the shared account store is replaced with the accounts it
            // initializes. With isSendUser set, the DefaultAgentUser credentials are also copied
            // into the static fields used for registration.
            if (File.Exists(env.GetDataFolderPath + "\\Agent.dat"))
            {
                accounts = AveGetUser.GetInitializeAccounts();
                if (env.isSendUser)
                {
                    try
                    {
                        AgentAccountInfo info = accounts.GetAccount("DefaultAgentUser");
                        AgentDomain = info.mDomain;
                        AgentUser = info.mUser;
                        AgentPwd = info.mPassword;
                    }
                    catch
                    {
                        AgentDomain = "";
                        AgentUser = "";
                        AgentPwd = "";
                    }
                }
            }
            // Called on every start, on either the reloaded store or the original one, so the
            // store is refreshed before any lookup.
            AveGetUser.RequestUser(accounts);

            // The replicator web-service account is read only when this file exists, and the file
            // is removed right after.
            if (File.Exists(env.GetDataFolderPath + "\\AgentWebService.dat"))
            {
                WBaccounts = AgentAccounts.GetWSFile();
                if (env.isChangeRWS)
                {
                    try
                    {
                        AgentAccountInfo info = WBaccounts.GetAccount("ReplicatorWS");
                        WBDomain = info.mDomain;
                        WBUser = info.mUser;
                        WBPwd = info.mPassword;
                    }
                    catch
                    {
                        WBDomain = "";
                        WBUser = "";
                        WBPwd = "";
                    }
                }
                // one off download to get the replicator web service user
                File.Delete(env.GetDataFolderPath + "\\AgentWebService.dat");
            }

            try
            {
                // This worker is left as a foreground thread, unlike the archive, end-user and
                // per-client threads, which are marked background. Its infinite loop therefore
                // keeps the process alive.
                Thread cleanTempFiles = new Thread(CleanTempFiles);
                cleanTempFiles.Start();
            }
            catch (Exception ex)
            {
                mLog.Info("Start Clean TempFile Error:\t" + ex.ToString());
            }

            try
            {
                // Start throws if the port is already taken. That goes to the outer catch, is
                // logged as an unexpected exception, and Run returns without serving.
                mTcpServer = new TcpListener(mIPAddr, env.mMyPort);
                mTcpServer.Start();
                if (mLog.IsDebugEnabled)
                    mLog.Log((JallaZa)2, "MainServ00000152", mTcpServer.LocalEndpoint);
                // Set before registration so that a Stop arriving during the slow startup below
                // still ends the loop.
                mServerOn = true;
                // IsServerAvailable also rewrites AgentAccount.txt and may reload the environment.
                // When it returns false, the agent is only marked remote, and registration and
                // farm setup are skipped.
                if (IsServerAvailable())
                {
                    //If the Manager service is started.
                    if (!Communication.RegisterServer(mTcpServer, env, AgentDomain, AgentUser, AgentPwd, WBDomain, WBUser, WBPwd))
                    {
                        // A refused registration stops the listener and returns before the
                        // replicator listener, the background services or the accept loop start.
                        mLog.Log((JallaZa)0, "MainServ00000158", "");
                        mTcpServer.Stop();
                        return;
                    }
                    GlobalCounter.CheckProcess();
                    // Runs synchronously. Its GetArchInfoMessage call can take up to 10 attempts
                    // with 60-second waits, so accepting clients may be delayed by about ten
                    // minutes.
                    StratFarmReg();
                }
                else
                {
                    RemoteAgent = true;
                }
                // The replicator listener starts on both the registered and the remote paths.
                ReplicatorListenerControlManager.InitReplicatorListener();

                // Any result other than 2 starts the archive server and end-user service workers.
                // Both are background threads, so they do not keep the process alive.
                if (RegisterParameters.GetMossOrWss() != 2)//If the Product is DocAve
                {
                    Thread archserver = new Thread(new ThreadStart(StartArchServer));
                    archserver.IsBackground = true;
                    archserver.Start();

                    Thread endUserFileMigrator = new Thread(new ThreadStart(StartEndUserService));
                    endUserFileMigrator.IsBackground = true;
                    endUserFileMigrator.Start();
                }

                try
                {
                    // StartAgentInfoServer reads AgentAccount.txt directly. By this point
                    // IsServerAvailable has made sure the file exists.
                    Thread getEnvInformation = new Thread(new ThreadStart(StartAgentInfoServer));
                    getEnvInformation.Start();
                }
                catch (Exception ex)
                {
                    mLog.Warn("StartAgentInfoServer Error:" + ex.ToString());
                }

                while (mServerOn)
                {
                    // Blocks until a client connects. When Stop closes the listener, this call
                    // throws, and the catch below reports it as a shutdown.
                    Socket client = mTcpServer.AcceptSocket();
                    RemoteServerIP = ((IPEndPoint)client.RemoteEndPoint).Address.ToString();
                    if (mLog.IsDebugEnabled)
                    {
                        mLog.Debug("Accept connection :" + RemoteServerIP);
                    }
                    // Each client gets its own GuiService on a background thread, so the loop
                    // returns to accepting right away and open sessions do not block process exit.
                    GuiService service = new GuiService(client);
                    Thread thread = new Thread(new ThreadStart(service.Run));
                    thread.IsBackground = true;
                    thread.Start();
                    // Job cleanup runs at most once per day and is checked only when a connection
                    // arrives. Example: a connection 25 hours after the last cleanup starts
                    // DeleteJobFile and resets the timestamp, while one at 23 hours does not.
                    if (mLastJobRetentionTime.AddDays(1).CompareTo(DateTime.Now) < 0)
                    {
                        Thread thr = new Thread(new ThreadStart(DeleteJobFile));
                        thr.IsBackground = true;
                        thr.Start();
                        mLastJobRetentionTime = DateTime.Now;
                    }
                }
                // Reached only if AcceptSocket returned normally after mServerOn was cleared. In
                // that case the listener is stopped here.
                if (mLog.IsDebugEnabled)
                    mLog.Log((JallaZa)2, "MainServ00000185", "");
                mTcpServer.Stop();
            }
            catch (Exception ex)
            {
                // This is the Windows socket message raised when a blocking accept is cancelled by
                // closing the listener. It is logged as a normal shutdown, and anything else is
                // logged as unexpected.
                if (ex.Message.StartsWith("A blocking operation was interrupted by a call to WSACancelBlockingCall", StringComparison.OrdinalIgnoreCase))
                {
                    mLog.Info("Agent Service shutdown");
                }
                else
                {
                    mLog.Log((JallaZa)0, "MainServ00000199", "Unexpected exception:", ex.Message, ex.StackTrace);
                }
            }
        }

        /// <summary>
        /// Runs on a background thread. When archiving is supported, it gets the run-as account
        /// from the server, falling back to AgentAccount.txt on failure, and launches the archive
        /// server process. It then reports the local real-time configuration update times to the
        /// server.
        /// </summary>
        private void StartArchServer()
        {
            try
            {
                AveSP2007ArchServControl asc = new AveSP2007ArchServControl();
                asc.rootmSupportAgents = env.mSupportAgents;
                bool isDefault = false;
                string rootmDomain = string.Empty;
                string rootmUser = string.Empty;
                string rootmPassword = string.Empty;

                //If the Machine support the arch product.
                if (asc.CheckSupportArch())
                {
                    if (mLog.IsDebugEnabled)
                        mLog.Log((JallaZa)2, "MainServ00000211", "");

                    string archmsg;
                    // This is the same agent-info request that StartEndUserService, StratFarmReg
                    // and IsServerAvailable send, keyed by this agent's full name.
                    archmsg = "<Request type=\"53\" ><AgentInfoRequest agentAddress=\"" + env.mMyFullName + "\"  /></Request>";
                    if (mLog.IsDebugEnabled)
                    {
                        mLog.Info("archmsg is " + archmsg);
                    }
                    // GetArchInfoMessage returns "Error" only after all of its retries fail, so
                    // this call may block for several minutes.
                    string accountmsg = GetArchInfoMessage(env, archmsg, true);
                    if (mLog.IsDebugEnabled)
                    {
                        mLog.Log((JallaZa)2, "MainServ00000215", accountmsg);
                    }
                    if (accountmsg.Equals("Error", StringComparison.OrdinalIgnoreCase))
                    {
                        mLog.Log((JallaZa)2, "MainServ00000220", "");
                        try
                        {
                            // The first line is "default=true" or "default=false", as written by
                            // IsServerAvailable.
                            string filepath = env.mRootDir + "\\data\\AgentAccount.txt";
                            using (StreamReader sr = new StreamReader(filepath, Encoding.UTF8))
                            {
                                // An empty file makes ReadLine return null, and Trim then throws.
                                // The catch below logs it, and the archive process is not started.
                                string s = sr.ReadLine().Trim();
                                // Only an exact match, ignoring case, counts as default. Any other
                                // first line makes the process run under DefaultAgentUser.
                                if (string.Compare(s, "default=true", StringComparison.OrdinalIgnoreCase) == 0)
                                    isDefault = true;
                                else
                                {
                                    isDefault = false;

                                    AgentAccountInfo info = MainServ.GetUserServiceInfo("DefaultAgentUser");
                                    rootmDomain = info.mDomain;
                                    rootmUser = info.mUser;
                                    rootmPassword = info.mPassword;
                                    try
                                    {
                                        // If decryption returns null or throws, rootmPassword
                                        // keeps the stored value, so a value that was never
                                        // encrypted is still used as is.
                                        string temp = new AveCrypto().Decrypt(rootmPassword);
                                        if (temp == null)
                                        {
                                            mLog.Warn("pain text password, we will encrypt it and save");
                                        }
                                        else
                                        {
                                            rootmPassword = temp;
                                        }
                                    }
                                    catch (Exception ex)
                                    {
                                        mLog.Warn("pain text password, we will encrypt it and save\n" + ex.ToString());
                                    }
                                }
                            }
                            // bool.ToString gives "True" or "False", which is why the test below
                            // compares without regard to case.
                            asc.def = isDefault.ToString();
                            asc.rootdir = env.mRootDir;
                            if (asc.def.Equals("false", StringComparison.OrdinalIgnoreCase))
                            {
                                asc.rootmdomain = rootmDomain;
                                asc.rootmuser = rootmUser;
                                asc.rootmpassword = rootmPassword;
                            }
                            asc.productEvent = env.mProductEvent;
                            // Runs in both branches once the fields are set. Credentials are
                            // passed only in the non-default case.
                            asc.CreateArchServProcess(0);
                        }
                        catch (Exception ex)
                        {
                            mLog.Log((JallaZa)2, "MainServ00000246", ex.ToString());
                        }
                    }
                    else
                    {
                        try
                        {
                            XmlDocument accountdoc = new XmlDocument();
                            accountdoc.XmlResolver = null;
                            accountdoc.LoadXml(accountmsg);
                            // Takes the first AgentInfo element. If there is none, the indexer
                            // yields null and the next line throws, which the catch below logs.
                            XmlElement accountele = (XmlElement)accountdoc.GetElementsByTagName("AgentInfo")[0];

                            AveCrypto pc = new AveCrypto();

                            // GetAttribute returns an empty string when "default" is missing. That
                            // is not "false", so no credentials are set and the process starts
                            // without them.
                            asc.def = accountele.GetAttribute("default").ToString();
                            asc.rootdir = env.mRootDir;

                            string userInfoId = string.Empty;
                            // Credentials are set only when the reply says non-default and names a
                            // userInfoId. If the account lookup returns null, the credential
                            // fields stay unset.
                            if (asc.def.Equals("false", StringComparison.OrdinalIgnoreCase) && accountele.HasAttribute("userInfoId"))
                            {
                                userInfoId = accountele.GetAttribute("userInfoId");
                                AgentAccountInfo info = MainServ.GetUserServiceInfo(userInfoId);
                                if (info != null)
                                {
                                    asc.rootmdomain = info.mDomain;
                                    asc.rootmuser = info.mUser;
                                    asc.rootmpassword = pc.Decrypt(info.mPassword);
                                }
                            }
                            asc.productEvent = env.mProductEvent;
                            asc.CreateArchServProcess(0);
                        }
                        catch (Exception ex)
                        {
                            mLog.Log((JallaZa)2, "MainServ00000246", ex.ToString());
                        }
                    }


                    #region GetCurrentTime
                    // Builds a standalone request element. It is never added to doc, so the later
                    // doc.Load calls, which replace the document's content, leave request and arch
                    // intact.
                    XmlDocument doc = new XmlDocument();
                    XmlElement request = doc.CreateElement("Request");
                    request.SetAttribute("type", "232");
                    XmlElement arch = doc.CreateElement("RealTimeBackup");
                    arch.SetAttribute("farmName", RegisterParameters.mFarmName);
                    arch.SetAttribute("type", "1");
                    // The 2010 type reports timestamps from two configuration files. Every other
                    // type uses the single realtimeArchiveSetting file below.
                    if (env.mSPSType == ServiceEnvironment.SPSType.SP2010)
                    {
                        string eBSSettingFilePath = env.mRootDir + @"\data\SP2010\Arch\DocAve.SP2010.Extender.Configuration.cfg";
                        string rBSSettingFilePath = env.mRootDir + @"\data\SP2010\Arch\DocAve.SP2010.Extender.Configuration.RBS.cfg";

                        // [SP-2010] update RBS config at Manager service/install version.
                        if (env.mSPSType == ServiceEnvironment.SPSType.SP2010
                            && File.Exists(rBSSettingFilePath))
                        {
                            try
                            {
                                if (File.Exists(eBSSettingFilePath))
                                {
                                    // Loading replaces doc's content. Elements created earlier
                                    // from doc remain usable because they were never part of that
                                    // content.
                                    doc.Load(eBSSettingFilePath);
                                    string updatetime = doc.DocumentElement.GetAttribute("updateTime");
                                    arch.SetAttribute("updateTime", updatetime);
                                }

                                if (File.Exists(rBSSettingFilePath))
                                {
                                    doc.Load(rBSSettingFilePath);
                                    string rBSUpdatetime = doc.DocumentElement.GetAttribute("updateTime");
                                    string rBSConfigVersion = doc.DocumentElement.GetAttribute("configVersion");
                                    arch.SetAttribute("rbsUpdateTime", rBSUpdatetime);
                                    arch.SetAttribute("rbsConfigVersion", rBSConfigVersion);
                                }
                            }
                            catch (Exception e)
                            {
                                // Any load or parse failure sets all three attributes to "-1", so
                                // the request still carries a value for each field.
                                mLog.Warn("Load RBS Config Exception: " + e.ToString());
                                arch.SetAttribute("updateTime", "-1");
                                arch.SetAttribute("rbsUpdateTime", "-1");
                                arch.SetAttribute("rbsConfigVersion", "-1");
                            }
                        }
                    }
                    else
                    {
                        //If the product is EBS
                        string filepath = env.mRootDir + "\\data\\SP2007\\Arch\\realTimeArchiveSetting.cfg";
                        // A missing file sends no updateTime attribute. An empty attribute, or a
                        // failure while loading, sends "-1".
                        if (File.Exists(filepath))
                        {
                            try
                            {
                                doc.Load(filepath);
                                string updatetime = doc.DocumentElement.GetAttribute("updateTime");
                                if (string.IsNullOrEmpty(updatetime))
                                {
                                    updatetime = "-1";
                                }
                                arch.SetAttribute("updateTime", updatetime);
                            }
                            catch (Exception e)
                            {
                                mLog.Warn("Load EBS Config Exception: " + e.ToString());
                                arch.SetAttribute("updateTime", "-1");
                            }
                        }
                    }


                    // The agent address and listener port go with the request, so the reply can
                    // reach this agent's listener.
                    XmlElement agentInfoEleiment = doc.CreateElement("AgentInfo");
                    agentInfoEleiment.SetAttribute("agentAddress", env.mMyFullName);
                    agentInfoEleiment.SetAttribute("port", env.mMyPort.ToString());
                    request.AppendChild(arch);
                    request.AppendChild(agentInfoEleiment);

                    // The request goes out with RealTimeBackup as its first child and AgentInfo as
                    // its second. It is sent without reading a reply.
                    GetRealTimeSetting(request.OuterXml);
                    #endregion
                }
                else // if not archive-aware, do nothing
                {
                    mLog.Log((JallaZa)2, "MainServ00000253", "");
                }
            }
            catch (Exception ex)
            {
                mLog.Log((JallaZa)0, "MainServ00000258", ex.ToString());
            }
        }

        /// <summary>
        /// Launches the environment-info helper process using only the local AgentAccount.txt
        /// choice, without asking the server. The default case passes no credentials, and the
        /// non-default case passes DefaultAgentUser with a decrypted password when possible.
        /// </summary>
        private void StartAgentInfoServer()
        {
            try
            {
                DocAveGetEnvironmentInfoControl asc = new DocAveGetEnvironmentInfoControl();
                bool isDefault = false;
                string rootmDomain = string.Empty;
                string rootmUser = string.Empty;
                string rootmPassword = string.Empty;

                asc.RootDir = env.mRootDir;
                string filepath = env.mRootDir + "\\data\\AgentAccount.txt";
                using (StreamReader sr = new StreamReader(filepath, Encoding.UTF8))
                {
                    // A missing or empty file throws here. The outer catch logs it, and the helper
                    // process is not started.
                    string s = sr.ReadLine().Trim();
                    if (string.Compare(s, "default=true", StringComparison.OrdinalIgnoreCase) == 0)
                        isDefault = true;
                    else
                    {
                        isDefault = false;
                        AgentAccountInfo info = MainServ.GetUserServiceInfo("DefaultAgentUser");
                        rootmDomain = info.mDomain;
                        rootmUser = info.mUser;
                        rootmPassword = info.mPassword;
                        try
                        {
                            // If decryption returns null or throws, the stored password is passed
                            // through unchanged.
                            string temp = new AveCrypto().Decrypt(rootmPassword);
                            if (temp == null)
                            {
                                mLog.Warn("pain text password, we will encrypt it and save");
                            }
                            else
                            {
                                rootmPassword = temp;
                            }
                        }
                        catch (Exception ex)
                        {
                            mLog.Warn("pain text password, we will encrypt it and save\n" + ex.ToString());
                        }
                    }
                }
                try
                {
                    // "True" or "False" from bool.ToString, compared without regard to case on the
                    // next line.
                    asc.Default = isDefault.ToString();
                    if (asc.Default.Equals("false", StringComparison.OrdinalIgnoreCase))
                    {
                        asc.UserName = rootmUser;
                        asc.Domain = rootmDomain;
                        asc.Password = rootmPassword;
                    }
                    asc.ProductEvent = env.mProductEvent;
                    asc.CreateAgentInfoServiceProcess(0);
                }
                catch (Exception ex)
                {
                    mLog.Log((JallaZa)1, ex, "MainServ00000438", string.Empty);
                }
            }
            catch (Exception ex)
            {
                mLog.Log((JallaZa)1, ex, "MainServ00000438", string.Empty);
            }
        }

        private void GetRealTimeSetting(string msg)
        {
            // Makes at most 10 attempts and stops at the first successful send. There is no delay
            // between attempts, so failures retry at once. Each attempt's connection is shut down
            // in finally, including the successful one.
            int retryTimes = 10;
            while (retryTimes > 0)
            {
                retryTimes--;
                AveNetwork net = null;
                try
                {
                    net = AveNetwork.Connect(env.mServerName, env.mPort);
                    mLog.Debug(msg + "  " + env.mServerName + "  " + env.mPort.ToString());
                    net.SendMessage(msg);
                    break;
                }
                catch (Exception ex)
                {
                    mLog.Warn("GetRealTimeSetting Error:" + ex.ToString());
                }
                finally
                {
                    if (net != null)
                        net.Shutdown();
                }
            }
        }

        /// <summary>
        /// Runs on a background thread. It asks the server for the run-as account with up to 5
        /// attempts, each failure followed by a 60-second wait, for about 5 minutes at most. It
        /// falls back to AgentAccount.txt when no reply arrives, then launches the end-user file
        /// migrator process.
        /// </summary>
        private void StartEndUserService()
        {
            try
            {
                EndUserFileMigratorControl asc = new EndUserFileMigratorControl();
                asc.SupportAgents = env.mSupportAgents;
                bool isDefault = false;
                string rootmDomain = string.Empty;
                string rootmUser = string.Empty;
                string rootmPassword = string.Empty;

                //If the Machine support the arch product.
                if (asc.CheckSupportFileMigrator())
                {
                    string archmsg;
                    archmsg = "<Request type=\"53\" ><AgentInfoRequest agentAddress=\"" + env.mMyFullName + "\"  /></Request>";

                    AveNetwork net = null;
                    string accountmsg = string.Empty;
                    int retry = 0;
                    // retry counts failed attempts only. A successful receive breaks out at once,
                    // so the worst case is 5 failures and 5 minutes of waiting.
                    while (retry < 5)
                    {
                        try
                        {
                            net = AveNetwork.Connect(env.mServerName, env.mPort);
                            net.SendMessage(archmsg);
                            accountmsg = net.ReceiveMessage();
                            break;
                        }
                        catch
                        {
                            Thread.Sleep(60000);
                            retry += 1;
                        }
                    }

                    // An empty reply is treated like no reply, and the file-based fallback is
                    // used.
                    if (string.IsNullOrEmpty(accountmsg))
                    {
                        mLog.Log((JallaZa)1, "MainServ00000437", string.Empty);
                        string filepath = env.mRootDir + "\\data\\AgentAccount.txt";
                        using (StreamReader sr = new StreamReader(filepath, Encoding.UTF8))
                        {
                            // An empty or missing file throws here. That reaches the outermost
                            // catch, and no process is started.
                            string s = sr.ReadLine().Trim();
                            if (string.Compare(s, "default=true", StringComparison.OrdinalIgnoreCase) == 0)
                                isDefault = true;
                            else
                            {
                                isDefault = false;

                                AgentAccountInfo info = MainServ.GetUserServiceInfo("DefaultAgentUser");
                                rootmDomain = info.mDomain;
                                rootmUser = info.mUser;
                                rootmPassword = info.mPassword;
                                try
                                {
                                    string temp = new AveCrypto().Decrypt(rootmPassword);
                                    if (temp == null)
                                    {
                                        mLog.Warn("pain text password, we will encrypt it and save");
                                    }
                                    else
                                    {
                                        rootmPassword = temp;
                                    }
                                }
                                catch (Exception ex)
                                {
                                    mLog.Warn("pain text password, we will encrypt it and save\n" + ex.ToString());
                                }
                            }
                        }
                    }

                    XmlDocument accountdoc = null;
                    try
                    {
                        if (!string.IsNullOrEmpty(accountmsg))
                        {
                            accountdoc = new XmlDocument();
                            accountdoc.XmlResolver = null;
                            accountdoc.LoadXml(accountmsg);
                            XmlElement accountele = (XmlElement)accountdoc.GetElementsByTagName("AgentInfo")[0];

                            // Unlike the other methods, this reads the attribute through the
                            // Attributes collection. A missing "default" attribute therefore
                            // throws, is logged below, and the process is not started.
                            asc.Default = accountele.Attributes["default"].Value;
                            asc.RootDir = env.mRootDir;
                            AveCrypto pc = new AveCrypto();

                            if (asc.Default.Equals("false", StringComparison.OrdinalIgnoreCase) &&
                            accountele.HasAttribute("userInfoId"))
                            {
                                AgentAccountInfo info = MainServ.GetUserServiceInfo(accountele.GetAttribute("userInfoId"));
                                // The account named by userInfoId is used only when its domain,
                                // user and password are all non-empty. Otherwise DefaultAgentUser
                                // is used instead.
                                if (!string.IsNullOrEmpty(info.mDomain) && !string.IsNullOrEmpty(info.mUser) && !string.IsNullOrEmpty(info.mPassword))
                                {
                                    asc.UserName = info.mUser;
                                    asc.Domain = info.mDomain;
                                    asc.Password = pc.Decrypt(info.mPassword);
                                }
                                else
                                {
                                    info = MainServ.GetUserServiceInfo("DefaultAgentUser");
                                    asc.UserName = info.mUser;
                                    asc.Domain = info.mDomain;
                                    asc.Password = pc.Decrypt(info.mPassword);
                                }
                            }
                        }
                        else
                        {
                            // The fallback values come from the file read above. Non-default
                            // credentials are passed only when the file did not say default.
                            asc.Default = isDefault.ToString();
                            asc.RootDir = env.mRootDir;
                            if (asc.Default.Equals("false", StringComparison.OrdinalIgnoreCase))
                            {
                                asc.UserName = rootmUser;
                                asc.Domain = rootmDomain;
                                asc.Password = rootmPassword;
                            }
                        }

                        asc.ProductEvent = env.mProductEvent;
                        // Runs on both paths once Default, RootDir and any credentials are set.
                        asc.CreateEndUserServiceProcess(0);
                    }
                    catch (Exception ex)
                    {
                        mLog.Log((JallaZa)1, ex, "MainServ00000438", string.Empty);
                    }
                }
                else
                {
                    mLog.Log((JallaZa)2, "MainServ00000439", string.Empty);
                }
            }
            catch (Exception ex)
            {
                mLog.Log((JallaZa)1, ex, "MainServ00000438", string.Empty);
            }
        }

        /// <summary>
        /// Runs only after a successful registration. It finds the installed version key, trying
        /// 14.0 first and then 12.0, and returns early if neither is found. It then gets the
        /// account from the server, initializes RegisterParameters with it, and registers again,
        /// this time with the farm name.
        /// </summary>
        private void StratFarmReg()
        {
            string install;
            try
            {
                try
                {
                    // A missing 14.0 key makes OpenSubKey return null, and the exception leads to
                    // the 12.0 lookup. If that one also fails, the outer catch logs it and
                    // returns.
                    install = Registry.LocalMachine.OpenSubKey("SOFTWARE\\Microsoft\\Shared Tools\\Web Server Extensions\\14.0").GetValue("SharePoint").ToString();
                }
                catch
                {
                    install = Registry.LocalMachine.OpenSubKey("SOFTWARE\\Microsoft\\Shared Tools\\Web Server Extensions\\12.0").GetValue("SharePoint").ToString();
                }
                if (install == null)
                {
                    mLog.Log((JallaZa)2, "MainServ00000273", "");
                    return;
                }
            }
            catch (Exception ex)
            {
                mLog.Log((JallaZa)2, "MainServ00000280", "The Agent uninstall MOSS 2007." + ex.ToString());
                return;
            }

            // Connect gui
            try
            {
                AveSP2007ArchServControl asc = new AveSP2007ArchServControl();
                string archmsg;
                archmsg = "<Request type=\"53\" ><AgentInfoRequest agentAddress=\"" + env.mMyFullName + "\"  /></Request>";
                if (mLog.IsDebugEnabled)
                {
                    mLog.Info("archmsg is " + archmsg);
                }
                // Uses the same retrying call as StartArchServer, so this can block Run for up to
                // about ten minutes.
                string accountmsg = GetArchInfoMessage(env, archmsg, true);
                if (mLog.IsDebugEnabled)
                {
                    mLog.Log((JallaZa)2, "MainServ00000290", accountmsg);
                }
                // Unlike StartArchServer, there is no file fallback here. The failure is only
                // logged, and the farm registration is skipped.
                if (accountmsg.Equals("Error", StringComparison.OrdinalIgnoreCase))
                {
                    mLog.Log((JallaZa)2, "MainServ00000295", "");
                }
                else
                {
                    try
                    {
                        XmlDocument accountdoc = new XmlDocument();
                        accountdoc.XmlResolver = null;
                        accountdoc.LoadXml(accountmsg);
                        XmlElement accountele = (XmlElement)accountdoc.GetElementsByTagName("AgentInfo")[0];

                        AveCrypto pc = new AveCrypto();

                        asc.def = accountele.GetAttribute("default").ToString();
                        asc.rootdir = env.mRootDir;

                        string userInfoId = string.Empty;
                        // Credentials are copied only for a non-default reply that names a
                        // userInfoId with a known account.
                        if (asc.def.Equals("false", StringComparison.OrdinalIgnoreCase) && accountele.HasAttribute("userInfoId"))
                        {
                            userInfoId = accountele.GetAttribute("userInfoId");
                            AgentAccountInfo info = MainServ.GetUserServiceInfo(userInfoId);
                            if (info != null)
                            {
                                asc.rootmdomain = info.mDomain;
                                asc.rootmuser = info.mUser;
                                asc.rootmpassword = pc.Decrypt(info.mPassword);
                            }
                        }

                        // Must run before the next line, which reads the farm name this call sets
                        // up.
                        RegisterParameters.Init(asc.rootmdomain, asc.rootmuser, asc.rootmpassword);
                        string farmName = RegisterParameters.mFarmName;
                        // This registration uses the farm-name overload. A refusal is only logged,
                        // and the service keeps running.
                        if (!Communication.RegisterServer(mTcpServer, env, farmName))
                        {
                            mLog.Log((JallaZa)0, "MainServ00000318", "");
                        }
                        mLog.SetCIID();
                    }
                    catch (Exception ex)
                    {
                        mLog.Log((JallaZa)2, "MainServ00000325", ex.ToString());
                    }
                }
            }
            catch (Exception ex)
            {
                mLog.Log((JallaZa)0, "MainServ00000333", ex.ToString());
            }
        }

        /// <summary>
        /// send msg & return response for SP product
        /// busy wait to retry 10 times.
        /// </summary>
        /// <param name="env"></param>
        /// <param name="msg"></param>
        /// <param name="getresponse"></param>
        /// <returns></returns>
        public static string GetArchInfoMessage(ServiceEnvironment env, string msg, bool getresponse)
        {
            // Makes exactly 10 attempts. An exception or an empty reply waits 60 seconds, so total
            // failure takes about ten minutes before "Error" is returned. The continue inside try
            // still runs finally, so each attempt's connection is shut down before the next one.
            int retryTimes = 10;
            while (retryTimes > 0)
            {
                retryTimes--;
                AveNetwork net = null;
                try
                {
                    net = AveNetwork.Connect(env.mServerName, env.mPort);
                    if (mLog.IsDebugEnabled)
                    {
                        mLog.Log((JallaZa)3, "MainServ00000349", msg);
                    }
                    net.SendMessage(msg);
                    string rPar = null;
                    if (getresponse)
                    {
                        rPar = net.ReceiveMessage();
                        if (mLog.IsDebugEnabled)
                        {
                            mLog.Info("receivemessage result is " + rPar);
                        }
                        // An empty reply counts as a failed attempt. A null reply throws on Length
                        // and reaches the catch, which also waits and retries.
                        if (rPar.Length == 0)
                        {
                            mLog.Log((JallaZa)2, "MainServ00000361", "");
                            Thread.Sleep(60000);
                            continue;
                        }
                        if (mLog.IsDebugEnabled)
                        {
                            mLog.Log((JallaZa)3, "MainServ00000368", rPar);
                        }
                    }
                    if (mLog.IsDebugEnabled)
                    {
                        mLog.Log((JallaZa)3, "MainServ00000373", "");
                    }
                    // Returns null when getresponse is false, because the reply is never read in
                    // that case.
                    return rPar;
                }
                catch (Exception ex)
                {
                    mLog.Log((JallaZa)1, "MainServ00000378", "Failed to send message to the web server. Error:", ex.Message, ex.StackTrace);
                    Thread.Sleep(60000);
                }
                finally
                {
                    if (net != null)
                    {
                        net.Shutdown();
                    }
                }
            }
            // Callers check for this text, ignoring case, to tell total failure from a real reply.
            return "Error";
        }

        /// <summary>
        /// Runs two independent sweeps, each in its own try, so a failure in the first does not
        /// skip the second. Job folders older than env.JobHistoryRetention days are removed,
        /// followed by top-level temp files older than 30 days. Each failed item is logged, and the
        /// sweep moves on.
        /// </summary>
        public static void DeleteTempFile()
        {
            try
            {
                if (Directory.Exists(env.mRootDir + "\\jobs"))
                {
                    string[] jobDir = Directory.GetDirectories(env.mRootDir + "\\jobs");
                    foreach (string dirstr in jobDir)
                    {
                        // Example: with a retention of 14 days, the cutoff is now minus 14 days. A
                        // folder created 15 days ago is older than the cutoff, CompareTo returns a
                        // positive value, and the folder is deleted.
                        if (DateTime.Now.AddDays(-env.JobHistoryRetention).CompareTo(Directory.GetCreationTime(dirstr)) > 0)
                        {
                            try
                            {
                                Directory.Delete(dirstr, true);
                            }
                            catch (Exception ex)
                            {
                                mLog.Log(JallaZa.Error, "MainServ00000402", dirstr, ex.Message, ex.StackTrace);
                            }
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                mLog.Log(JallaZa.Error, "MainServ00000409", ex.Message, ex.StackTrace);
            }

            try
            {
                if (Directory.Exists(env.mRootDir + "\\temp"))
                {
                    // Only files directly in the temp folder are checked. Subfolders are left
                    // alone.
                    string[] jobDir = Directory.GetFiles(env.mRootDir + "\\temp");
                    foreach (string filestr in jobDir)
                    {
                        // The 30-day window is fixed and does not depend on any setting.
                        if (DateTime.Now.AddDays(-30).CompareTo(Directory.GetCreationTime(filestr)) > 0)
                        {
                            try
                            {
                                File.Delete(filestr);
                            }
                            catch (Exception ex)
                            {
                                mLog.Log(JallaZa.Error, "MainServ00000425", filestr, ex.Message, ex.StackTrace);
                            }
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                mLog.Log(JallaZa.Error, "MainServ00000432", ex.Message, ex.StackTrace);
            }
        }

        /// <summary>
        /// Repeats the job-folder sweep from DeleteTempFile without the existence check. A missing
        /// jobs folder throws, is logged by the outer catch, and nothing else happens. Run calls
        /// this on a background thread at most once per day.
        /// </summary>
        public static void DeleteJobFile()
        {
            try
            {
                string[] jobDir = Directory.GetDirectories(env.mRootDir + "\\jobs");
                foreach (string dirstr in jobDir)
                {
                    if (DateTime.Now.AddDays(-env.JobHistoryRetention).CompareTo(Directory.GetCreationTime(dirstr)) > 0)
                    {
                        try
                        {
                            Directory.Delete(dirstr, true);
                        }
                        catch (Exception ex)
                        {
                            mLog.Log(JallaZa.Error, "MainServ00000402", dirstr, ex.Message, ex.StackTrace);
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                mLog.Log(JallaZa.Error, "MainServ00000409", ex.Message, ex.StackTrace);
            }
        }

        /// <summary>
        /// Stops the replicator listener and the end-user service first, then clears the loop flag
        /// and stops the listener. Stopping the listener is what makes the AcceptSocket call
        /// blocked in Run throw, ending the loop.
        /// </summary>
        public void Stop()
        {
            ReplicatorListenerControlManager.StopReplicatorListener(5);
            EndUserFileMigratorControl.StopEndUserServiceForcely();
            mServerOn = false;
            try
            {
                // The empty catch covers a listener that was never created or was already stopped.
                mTcpServer.Stop();
            }
            catch
            {
            }
        }




        /// <summary>
        /// Returns true whenever the server gives a reply that parses as XML, even if the reply
        /// does not know this agent. A known agent's default flag is saved to AgentAccount.txt, and
        /// a non-default account is stored as DefaultAgentUser. Any failure returns false. In every
        /// case the file exists with at least one line afterwards.
        /// </summary>
        public bool IsServerAvailable()
        {
            bool isServerAvaliable = false;
            string filepath = env.mRootDir + "\\data\\AgentAccount.txt";
            bool isdefault = true;
            try
            {
                string archmsg;
                archmsg = "<Request type=\"53\" ><AgentInfoRequest agentAddress=\"" + env.mMyFullName + "\"  /></Request>";
                mLog.Debug("IsServerAvailable send the requestMsg: " + archmsg);
                AveNetwork net = AveNetwork.Connect(env.mServerName, env.mPort);
                net.SendMessage(archmsg);
                string accountmsg = net.ReceiveMessage();
                XmlDocument accountdoc = new XmlDocument();
                accountdoc.XmlResolver = null;
                accountdoc.LoadXml(accountmsg);
                // With no AgentInfo element, the file and accounts are left untouched, and the
                // method still reports the server as available.
                if (accountdoc.GetElementsByTagName("AgentInfo").Count != 0)
                {
                    XmlElement accountele = (XmlElement)accountdoc.GetElementsByTagName("AgentInfo")[0];

                    // Convert.ToBoolean accepts only "true" or "false", in any case. An empty or
                    // other value throws, and the method returns false, so Run treats the agent as
                    // remote.
                    isdefault = Convert.ToBoolean(accountele.GetAttribute("default").ToString());

                    // Opened with append set to false, so the file is replaced. Its first line
                    // becomes "default=true" or "default=false".
                    using (StreamWriter sw = new StreamWriter(filepath, false, Encoding.UTF8))
                    {
                        if (isdefault)
                        {
                            sw.WriteLine("default=true");
                        }
                        else
                        {
                            sw.WriteLine("default=false");
                            string user = null;
                            string password = null;
                            string domain = null;
                            AveCrypto ave = new AveCrypto();
                            // A missing userInfoId attribute gives an empty string, which is then
                            // passed on as the account id.
                            AgentAccountInfo info = GetUserServiceInfo(accountele.GetAttribute("userInfoId"));
                            if (info != null && !string.IsNullOrEmpty(info.mDomain) && !string.IsNullOrEmpty(info.mUser) && !string.IsNullOrEmpty(info.mPassword))
                            {
                                user = info.mUser;
                                try
                                {
                                    password = ave.Decrypt(info.mPassword);
                                }
                                catch (Exception ex)
                                {
                                    mLog.Log(JallaZa.Error, "GuiService000450", ex.Message, ex.StackTrace);
                                }
                                domain = info.mDomain;
                            }
                            // The account is saved only when all three parts are present. A failed
                            // decrypt leaves the password null, so nothing is stored. The password
                            // is encrypted again before it is added and written out with
                            // UpdateFile.
                            if (!String.IsNullOrEmpty(domain) && !String.IsNullOrEmpty(user) && !String.IsNullOrEmpty(password))
                            {
                                accounts.AddAccount("DefaultAgentUser", domain, user, ave.Encrypt(password));
                                accounts.UpdateFile(accounts);
                            }
                        }
                    }

                    // A locale sent by the server is saved to the environment, which is then
                    // initialized again and the log file reloaded. This happens before Run starts
                    // any background service.
                    if (accountele.HasAttribute("agentLCID"))
                    {
                        env.ChangeEnvironment("agentLCID", accountele.GetAttribute("agentLCID"));
                        env.initialize();
                        EvtaBex.LoadLogFile();
                    }
                }
                else
                {
                    mLog.Debug("DocAve Manager can not find agent: " + env.mMyFullName);
                }
                // Set only after the exchange and the file writes finish without throwing.
                isServerAvaliable = true;
            }
            catch (Exception ex)
            {
                mLog.Warn("DocAve Manager is unavailable.");
                mLog.Debug(ex.ToString());
                isServerAvaliable = false;
            }

            // Guarantees that the readers in StartAgentInfoServer and the fallback paths find a
            // first line, defaulting to "default=true" when the server could not be reached.
            if (!File.Exists(filepath))
            {
                using (StreamWriter sw = new StreamWriter(filepath, false, Encoding.UTF8))
                {
                    sw.WriteLine("default=true");
                }
            }

            return isServerAvaliable;
        }

        /// <summary>
        /// Looks up the account by id. On a miss, the store is refreshed once through
        /// AveGetUser.RequestUser and the lookup repeated. Returns null when the account is still
        /// missing or when anything throws.
        /// </summary>
        public static AgentAccountInfo GetUserServiceInfo(string id)
        {
            try
            {
                AgentAccountInfo info = accounts.GetAccount(id);
                if (info == null)
                {
                    AveGetUser.RequestUser(accounts);
                    info = accounts.GetAccount(id);
                }
                return info;
            }
            catch (Exception e)
            {
                mLog.Warn("GetUserServiceInfo() error:" + e.ToString());
                return null;
            }
        }
    }
}
#pragma warning restore

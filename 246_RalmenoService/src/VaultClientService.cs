/*
 * Runs as a Windows service that starts a MainServ work loop on its own thread and reports start
 * and stop events to a server. OnStop sends a type 412 request and also saves it as
 * temp\services.xml under the root directory. The next OnStart reads that file, sends a type 411
 * request carrying the saved stop time, and deletes the file. When the file is absent, OnStart
 * takes the host name from data\VCEnv.cfg instead. The static env, created once in
 * InitializeComponent, supplies the root directory, server name, port and product event name to
 * both handlers.
 */
using System;
using System.IO;
using System.Text;
using System.Xml;
using System.Xml.XPath;
using System.Management;
using System.Security.Cryptography;
using System.Diagnostics;
using System.DirectoryServices;
using System.ServiceProcess;
using System.Threading;
using System.Reflection;
using Ralmeno.Common;


namespace Ralmeno.Service
{
    // WIN32 SERVICE CLASS CODE BASED ON MICROSOFT EXAMPLE, WITH MODIFICATIONS.

    [AveVersionAttribute("$Revision: 113857 $")]
    public class VaultClientService : System.ServiceProcess.ServiceBase
    {
        /// <summary>
        /// The logger is obtained for the declaring type, so its entries are tagged with
        /// VaultClientService.
        /// </summary>
        private static Ralmeno.Common.EvtaBex mLog = Ralmeno.Common.EvtaBex.GetInstance(MethodBase.GetCurrentMethod().DeclaringType);
        /// <summary>
        /// Static and shared, so a second VaultClientService instance reuses the already
        /// initialized environment instead of reading it again.
        /// </summary>
        public static ServiceEnvironment env = null;

        private System.ComponentModel.Container components = null;
        private MainServ mServ;
        private System.Threading.Thread mThread;

        public VaultClientService()
        {
            // This call is required by the Windows.Forms Designer.
            InitializeComponent();
        }

        // The main entry point for the process
        static void Main()
        {
            System.ServiceProcess.ServiceBase[] ServicesToRun;

            // Only one service is hosted, and ServiceBase.Run blocks until the service control
            // manager stops it.
            ServicesToRun = new System.ServiceProcess.ServiceBase[] { new VaultClientService() };

            System.ServiceProcess.ServiceBase.Run(ServicesToRun);
        }

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();

            if (null == env)
            {
                env = new ServiceEnvironment();
                env.initialize();
            }

            this.ServiceName = "DocAve Communication Service";
            
           ReplaceServiceName();
           
	    
        }
        
        /// <summary>
        /// Because of the Conditional attribute, calls to this method are compiled in only when the
        /// IBM symbol is defined.
        /// </summary>
        [Conditional("IBM")]
        private void ReplaceServiceNameForIBM()
        {
        	this.ServiceName = "TSMSP Communication";
        }
        
        /// <summary>
        /// Calls are compiled in only when DOCAVECE is defined.
        /// </summary>
        [Conditional("DOCAVECE")]
        private void ReplaceServiceNameForDocaveCE()
        {
        	this.ServiceName = "RalmeNo - DocAve CE Client Service";
        }
        
        private void ReplaceServiceName()
        {
        }

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
        /// <summary>
        /// Set things in motion so your service can do its work.
        /// </summary>
        protected override void OnStart(string[] args)
        {
            // Start Agent
            mServ = new MainServ();
            // The work loop is started before the start notification, so a failure to read the
            // config or to reach the server does not stop the service from working.
            mThread = new Thread(mServ.Run);
            mThread.Start();
            AveNetwork conn = null;
            try
            {
                DateTime dt = DateTime.Now;
                string tempPath = env.mRootDir + "\\temp";
                XmlDocument doc = new XmlDocument();
                string hostFullName = string.Empty;
                string dataTime = string.Empty;
                DateTime stopTime = new DateTime();
                // services.xml exists only if OnStop wrote it. Its root is the stored 412 Request,
                // whose first child ServicesInfo holds the host and stop time.
                if (File.Exists(tempPath + "\\" + "services.xml"))
                {
                    doc.Load(tempPath + "\\" + "services.xml");
                    hostFullName = doc.DocumentElement.FirstChild.Attributes["hostFullName"].Value;
                    dataTime = doc.DocumentElement.FirstChild.Attributes["dataTime"].Value;
                    // DateTime.Parse reads the text with the current culture, matching
                    // dt.ToString() in OnStop, which also used it.
                    if (!string.IsNullOrEmpty(dataTime))
                        stopTime = DateTime.Parse(dataTime);
                }
                else
                {
                    doc.Load(env.mRootDir + "\\data\\VCEnv.cfg");
                    hostFullName = doc.DocumentElement.Attributes["agentAddress"].Value;
                }
                // Both file shapes put agentType on the root element: the Request element in
                // services.xml and the root of VCEnv.cfg.
                string agentType = doc.DocumentElement.Attributes["agentType"].Value;
                XmlDocument soapDoc = new XmlDocument();
                soapDoc.LoadXml("<Request></Request>");
                XmlElement soapElem = soapDoc.DocumentElement;
                soapElem.SetAttribute("type", "411");
                soapElem.SetAttribute("agentType", agentType);
                XmlElement servicesInfos = soapDoc.CreateElement("ServicesInfo");
                // A default DateTime means no stop time was recovered, so timeSpan is left out.
                if (!stopTime.Equals(new DateTime()))
                {
                    // This is stop minus now, so the value is negative. For example, a stop at
                    // 10:00:00 and a start at 10:05:30 give "-00:05:30".
                    TimeSpan span = stopTime - dt;
                    servicesInfos.SetAttribute("timeSpan", span.ToString());
                }
                servicesInfos.SetAttribute("hostFullName", hostFullName);
                servicesInfos.SetAttribute("dataTime", dt.ToString());
                soapElem.AppendChild(servicesInfos);
                 mLog.Debug( soapElem.OuterXml);
                conn = AveNetwork.Connect(env.mServerName, env.mPort);
                conn.SendMessage(soapElem.OuterXml);
            }
            catch(Exception e)
            {
                // Any error while loading, parsing or sending is only logged, so OnStart still
                // goes on to write the PID file.
                mLog.Log(JallaZa.Error, "ientService00202", e.ToString());	// Failed notify agent Service start 
			}finally{
                if (conn != null)
                    conn.Shutdown();
				try
				{
					// The file is deleted whether or not the send succeeded, so a saved stop time
					// is reported at most once.
					if (File.Exists(env.mRootDir + "\\" + "temp" + "\\" + "services.xml"))
						File.Delete(env.mRootDir + "\\" + "temp" + "\\" + "services.xml");
				}
				catch(Exception e)
				{
					mLog.Warn("Delete services.xml file error:" + e.ToString());
				}
                
			}
			
			if ( System.IO.Directory.Exists( env.mRootDir + "\\" + "data" ) )
			{
				StreamWriter fg_PidFile = null;
				
				try
				{
					// With append set to false, the file is overwritten and holds just the current
					// process id.
					using (fg_PidFile = new StreamWriter( env.mRootDir + "\\" + "data" + "\\" + "ServicePid.txt", false ))
					{
						fg_PidFile.WriteLine( System.Diagnostics.Process.GetCurrentProcess().Id.ToString() );
					}
				}
				catch(Exception e)
				{
					mLog.Log(JallaZa.Warning, "ientService00161", e.ToString()) ;	// Failed to save ClientService processId
				}			
			}
        }

        /// <summary>
        /// Stop this service.
        /// </summary>
        protected override void OnStop()
        {
            // OnStop uses env for paths and names, so it builds the environment here if none
            // exists yet.
            if (null == env)
			{
				env = new ServiceEnvironment();
				env.initialize();
				env.mLog = new  System.Diagnostics.EventLog(env.mProductEvent, ".", "Service");
				mLog.Log(JallaZa.Info, "ientService00181", env.mProductEvent) ; // Being Stopped
			}
            
            // The loop is asked to stop first. It gets 5 seconds, is then aborted, and gets up to
            // ten further 1-second joins, about 15 seconds in all.
            mServ.Stop();
            // Give the run thread a little time to stop.
            mThread.Join(5000);
            // Just in case we timed out...
            if (mThread.IsAlive)
                mThread.Abort();
            // Now we will wait for a really long time until it dies. We can't
            // exit until the service is verified stopped.
            for (int q = 0; q < 10; q++)
            {
                if (mThread.IsAlive == false)
                    break;
                // Its taking a while to die. Keep waiting...
                mThread.Join(1000);
            };
            mThread = null;
            mLog.Log(JallaZa.Info, "ientService00197", "");  // Stopped OK
            AveNetwork conn = null;
            try
            {
                string tempPath = env.mRootDir + "\\temp";
                DateTime dt = DateTime.Now;
                if (!Directory.Exists(tempPath))
                {
					Directory.CreateDirectory( tempPath );
                }
                XmlDocument doc = new XmlDocument();
                // The stop report always takes its host name from VCEnv.cfg, unlike OnStart.
                doc.Load(env.mRootDir + "\\data\\VCEnv.cfg");
                string hostFullName = doc.DocumentElement.Attributes["agentAddress"].Value;
                string agentType = doc.DocumentElement.Attributes["agentType"].Value;
                XmlDocument soapDoc = new XmlDocument();
                soapDoc.LoadXml("<Request></Request>");
                XmlElement soapElem = soapDoc.DocumentElement;
                soapElem.SetAttribute("type", "412");
                soapElem.SetAttribute("agentType", agentType);
                XmlElement servicesInfos = soapDoc.CreateElement("ServicesInfo");
                servicesInfos.SetAttribute("hostFullName", hostFullName);
                servicesInfos.SetAttribute("dataTime", dt.ToString());
                soapElem.AppendChild(servicesInfos);
                 // The request is saved before it is sent, so the next OnStart can report the stop
                 // time even if this connection fails.
                 File.WriteAllText(tempPath + "\\" + "services.xml", soapElem.OuterXml, Encoding.UTF8);
                conn = AveNetwork.Connect(env.mServerName, env.mPort);
                conn.SendMessage(soapElem.OuterXml);
            }
            catch (Exception e)
            {
                // A failure is only logged, so the restart helper below is still launched.
                mLog.Log(JallaZa.Warning, "ientService00291", e.ToString());//Failed notify agent service stop
            }
            finally
            {
                if (conn != null)
                    conn.Shutdown();
            }
            // The restart helper is chosen by product event name, compared without regard to case.
            // Each helper is passed this process id after -h.
            if (env.mProductEvent.Equals("SMMOSS", StringComparison.OrdinalIgnoreCase))
            {
                Process.Start(env.mRootDir + "\\bin\\SMMOSSRestart.exe", "-h " + System.Diagnostics.Process.GetCurrentProcess().Id.ToString());
            }
            else
            {
                new StartProcess(null, null, null, null, null).Start(env.mRootDir + "\\bin\\DocAveAPVCRestart20.exe", "-h " + System.Diagnostics.Process.GetCurrentProcess().Id.ToString());
            }
        }
    }
}

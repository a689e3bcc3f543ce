using System;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Security;
using System.Text;
using System.Threading;
using System.Xml;
using Ralmeno.Common;
using Xunit;

namespace Program.Tests
{
    /// <summary>
    /// The farm modules (230 AveSPFarm2007Control, agentType 131072, and 227 AveSPFarm2007Member,
    /// 262144), reached through the running service of the ServiceFixture as bin\Agent&lt;name&gt;.dll,
    /// with the farm browser in bin and a farm of two web applications in SPSTANDIN_FARM.
    /// </summary>
    [Collection("Service")]
    public class FarmModuleTests
    {
        private const string Control = "131072";
        private const string Member = "262144";
        private ServiceFixture mService;

        public FarmModuleTests(ServiceFixture service)
        {
            mService = service;
            service.Lay("bin", "Ralmeno.dll", "Microsoft.SharePoint.dll", "DocAveSPFarm2007Browser.exe");
            service.LayModule("AveSPFarm2007Control");
            service.LayModule("AveSPFarm2007Member");
            // The browser loads the SharePoint search assemblies from the setup folder under CommonProgramFiles.
            string isapi = Path.Combine("common", "Microsoft Shared", "web server extensions", "12", "ISAPI");
            Directory.CreateDirectory(Path.Combine(service.Root, isapi));
            service.Lay(isapi, "Microsoft.SharePoint.Search.dll", "Microsoft.Office.Server.Search.dll");
            Environment.SetEnvironmentVariable("CommonProgramFiles", Path.Combine(service.Root, "common"));
            string farm = Path.Combine(service.Root, "temp", "farm2.xml");
            File.WriteAllText(farm, "<Farm name=\"SPFarm_Config\">"
                + "<WebApplication name=\"SharePoint - 80\" url=\"http://sp1/\"><ContentDatabase name=\"WSS_Content\" /></WebApplication>"
                + "<WebApplication name=\"SharePoint - 81\" url=\"http://sp1:81/\"><ContentDatabase name=\"WSS_Content81\" /></WebApplication>"
                + "<AdministrationWebApplication name=\"Central Administration\" url=\"http://sp1:2000/\" /></Farm>");
            Environment.SetEnvironmentVariable("SPSTANDIN_FARM", farm);
            ServiceProgramTests.UseRegistry(service);
            // The IIS metabase: web site 7, its root the folder temp/site7 holding its web.config, and site 8 without one.
            Directory.CreateDirectory(Path.Combine(service.Root, "temp", "site7"));
            Directory.CreateDirectory(Path.Combine(service.Root, "temp", "site8"));
            File.WriteAllText(Path.Combine(service.Root, "temp", "site7", "web.config"), "<configuration />");
            string metabase = Path.Combine(service.Root, "temp", "metabase.xml");
            File.WriteAllText(metabase, "<Metabase><Node path=\"W3SVC/7\" class=\"IIsWebServer\" /><Node path=\"W3SVC/7/root\" class=\"IIsWebVirtualDir\">"
                + "<Property name=\"Path\"><Value>" + SecurityElement.Escape(Path.Combine(service.Root, "temp", "site7")) + "</Value></Property></Node>"
                + "<Node path=\"W3SVC/8/root\" class=\"IIsWebVirtualDir\"><Property name=\"Path\"><Value>" + SecurityElement.Escape(Path.Combine(service.Root, "temp", "site8")) + "</Value></Property></Node></Metabase>");
            Environment.SetEnvironmentVariable("IISSTANDIN_METABASE", metabase);
        }

        private static string Agent(string element, string user)
        {
            return "<" + element + "><Host>localhost</Host><HostFullName>127.0.0.1</HostFullName><Port>0</Port><AgentType>" + Control
                + "</AgentType><Domain>DOM</Domain><UserName>" + user + "</UserName><Password>" + new AveCrypto().Encrypt("pw")
                + "</Password></" + element + ">";
        }

        private XmlDocument Send(string agentType, string body)
        {
            return mService.Send("<Request type=\"7\" agentType=\"" + agentType + "\">" + body + "</Request>");
        }

        private string Job(params string[] parts)
        {
            return Path.Combine(mService.Root, "jobs", Path.Combine(parts));
        }

        private static string NewJob()
        {
            return "J" + Guid.NewGuid().ToString("N");
        }

        /// <summary>Sends a request the module may leave unanswered; returns the answer, or null.</summary>
        private string SendOnly(string agentType, string body)
        {
            AveNetwork conn = AveNetwork.Connect("127.0.0.1", mService.Port);
            try
            {
                conn.SendMessage("<Request type=\"7\" agentType=\"" + agentType + "\">" + body + "</Request>");
                return conn.ReceiveMessage();
            }
            catch (Exception)
            {
                return null;
            }
            finally
            {
                conn.Shutdown();
            }
        }

        /// <summary>A listener on 127.0.0.1 standing for the control agent or the job process a message goes to.</summary>
        private static TcpListener Listen()
        {
            TcpListener listener = new TcpListener(IPAddress.Loopback, 0);
            listener.Start();
            return listener;
        }

        private static int PortOf(TcpListener listener)
        {
            return ((IPEndPoint)listener.LocalEndpoint).Port;
        }

        /// <summary>The first connection's bytes up to its close.</summary>
        private static byte[] Accept(TcpListener listener)
        {
            for (int i = 0; i < 300 && !listener.Pending(); i++)
                Thread.Sleep(100);
            if (!listener.Pending())
                throw new TimeoutException("Nothing connected to port " + PortOf(listener));
            using (Socket socket = listener.AcceptSocket())
            using (NetworkStream stream = new NetworkStream(socket))
            using (MemoryStream data = new MemoryStream())
            {
                stream.CopyTo(data);
                return data.ToArray();
            }
        }

        private static string Message(Ralmeno.VCSPFarm.RemoteMessage message, int port)
        {
            message.SessionId = Guid.NewGuid();
            message.TargetHost = message.ProxyHost = "127.0.0.1";
            message.TargetPort = message.ProxyPort = port;
            return SecurityElement.Escape(Ralmeno.VCSPFarm.Serializer.Serialize(message));
        }

        private static bool Appears(string path)
        {
            for (int i = 0; i < 100 && !File.Exists(path); i++)
                Thread.Sleep(100);
            return File.Exists(path);
        }

        /// <summary>
        /// The text of a file the agent writes after its answer (up to 10 s): its writer creates the
        /// file empty and writes the line when it closes, and holds it open meanwhile.
        /// </summary>
        private static string WrittenText(string path)
        {
            for (int i = 0; i < 100; i++, Thread.Sleep(100))
            {
                try
                {
                    string text = File.ReadAllText(path);
                    if (text.EndsWith("\n"))
                        return text;
                }
                catch (IOException)
                {
                    // not there yet, or still open for writing
                }
            }
            return File.ReadAllText(path);
        }

        [Fact]
        public void DRFarmInfoAnswersWithTheCatalogTheFarmBrowserWrote()
        {
            XmlDocument doc = Send(Control, "<DRFarmInfo>" + Agent("ControlAgentInfo", "admin") + "</DRFarmInfo>");
            string catalog = doc.SelectSingleNode("/Response/DRFarmInfo/BackupCatalog").OuterXml;
            Assert.Contains("SharePoint - 80", catalog);
            Assert.Contains("SharePoint - 81", catalog);
        }

        [Fact]
        public void DRFarmInfoWithoutAnAccountAsksForOne()
        {
            XmlDocument doc = Send(Control, "<DRFarmInfo>" + Agent("ControlAgentInfo", "") + "</DRFarmInfo>");
            Assert.Contains("Please set a SharePoint account in Agent Monitor For Agent: 127.0.0.1.", doc.OuterXml);
        }

        [Fact]
        public void IsRunningIsConfirmed()
        {
            XmlDocument doc = Send(Member, "<IsRunning />");
            Assert.Equal("I am running", ((XmlElement)doc.SelectSingleNode("//Confirmation")).GetAttribute("message"));
        }
        [Fact]
        public void DRMessageAnswersWithTheAgentAndTheFarmCatalog()
        {
            XmlDocument doc = Send(Control, "<DRMessage>" + Agent("ControlAgentInfo", "admin") + "<AgentInfoList>" + Agent("AgentInfo", "admin") + "</AgentInfoList></DRMessage>");
            Assert.Equal("admin", doc.SelectSingleNode("/Response/DRMessage/ControlAgentInfo/UserName").InnerText);
            Assert.Contains("SharePoint - 81", doc.SelectSingleNode("/Response/DRMessage/BackupCatalog").OuterXml);
        }

        [Fact]
        public void DRMessageOfType88AnswersWithTheWebApplications()
        {
            // The module runs in this process: its farm is the one last loaded here.
            Microsoft.SharePoint.SPStandIn.Load(Path.Combine(mService.Root, "temp", "farm2.xml"));
            XmlDocument doc = mService.Send("<Request type=\"88\" agentType=\"" + Control + "\"><DRMessage>" + Agent("ControlAgentInfo", "admin") + "</DRMessage></Request>");
            Assert.Equal(2, doc.SelectNodes("/Response/DRMessage/BackupNodes/*").Count);
        }

        [Fact]
        public void SiteBrowserMessageReportsThatTheBrowserLeftNoSiteList()
        {
            Directory.CreateDirectory(Path.Combine(mService.Root, "data", "SP2007", "Farm"));
            File.WriteAllText(Path.Combine(mService.Root, "data", "SP2007", "Farm", "AgentInfoList.xml"), "<AgentInfoList>" + Agent("AgentInfo", "admin") + "</AgentInfoList>");
            XmlDocument doc = Send(Control, "<SiteBrowserMessage><BackupNode farmId=\"" + Guid.NewGuid() + "\" /></SiteBrowserMessage>");
            Assert.Equal("Cannot get site info.", ((XmlElement)doc.SelectSingleNode("//Error")).GetAttribute("message"));
        }

        [Fact]
        public void DRBackupIsConfirmedAndLeavesTheJobForItsControlProgram()
        {
            string job = NewJob();
            XmlDocument doc = Send(Control, "<DRBackup><BackupPlanInfo><PlanId>P1</PlanId><JobId>" + job + "</JobId></BackupPlanInfo>"
                + Agent("ControlAgentInfo", "admin") + "<BackupCatalog><BackupNode backupMethod=\"0\" /></BackupCatalog></DRBackup>");
            Assert.Equal("Succeed", ((XmlElement)doc.SelectSingleNode("//Confirmation")).GetAttribute("message"));
            Assert.True(File.Exists(Job(job, "Control", "backup.xml")));
            Assert.Contains("procName=\"DocAveSPFarm2007ControlBackup\"", WrittenText(Job(job, "jobinfo.xml")));
        }

        [Fact]
        public void DRRestoreByVssLeavesTheJobForTheVssRestoreControl()
        {
            string job = NewJob();
            XmlDocument doc = Send(Control, "<DRRestore><RestorePlanInfo><JobId>" + job + "</JobId></RestorePlanInfo>"
                + Agent("ControlAgentInfo", "admin") + "<BackupCatalog><BackupNode backupMethod=\"2\" /></BackupCatalog></DRRestore>");
            Assert.Equal("Succeed", ((XmlElement)doc.SelectSingleNode("//Confirmation")).GetAttribute("message"));
            Assert.Contains("procName=\"DocAveVssRestoreControl\"", WrittenText(Job(job, "jobinfo.xml")));
        }

        [Fact]
        public void NativeItemControlAndSSPRestoreKeepTheirMessagesForTheirPrograms()
        {
            string job = NewJob();
            // bin holds neither program, so neither can start.
            XmlDocument doc = Send(Control, "<NativeItemControl><RestorePlanInfo><JobId>" + job + "</JobId></RestorePlanInfo>" + Agent("ControlAgentInfo", "admin") + "</NativeItemControl>");
            Assert.Equal("Cannot get farm tree.", ((XmlElement)doc.SelectSingleNode("//Error")).GetAttribute("message"));
            Assert.True(File.Exists(Job(job, "native", "nativeControl.xml")));
            string ssp = NewJob();
            doc = Send(Control, "<DRSSPRestore><RestorePlanInfo><JobId>" + ssp + "</JobId></RestorePlanInfo>" + Agent("ControlAgentInfo", "") + "<SSPBackupCatalog name=\"SSP1\" /></DRSSPRestore>");
            Assert.Equal("Cannot get farm tree.", ((XmlElement)doc.SelectSingleNode("//Error")).GetAttribute("message"));
            Assert.Equal("<SSPBackupCatalog name=\"SSP1\" />", File.ReadAllText(Job(ssp, "SSPSettings", "SSPCatelog.xml")));
        }

        [Fact]
        public void FileMessageReceivesTheMembersFileIntoTheJob()
        {
            string job = NewJob();
            AveNetwork conn = AveNetwork.Connect("127.0.0.1", mService.Port);
            try
            {
                conn.SendMessage("<Request type=\"7\" agentType=\"" + Control + "\"><File jobId=\"" + job + "\" memberAgent=\"sp2\" fileName=\"db.bak\" totalFileLength=\"5\" /></Request>");
                byte[] offset = new byte[8];
                conn.ReceiveBinary(offset, 0, 8);
                conn.SendBinary(Encoding.UTF8.GetBytes("12345"), 0, 5);
                conn.ReceiveBinary(new byte[1], 0, 1);
            }
            finally
            {
                conn.Shutdown();
            }
            Assert.Equal("12345", File.ReadAllText(Job(job, "Control", "sp2_db.bak")));
        }

        [Fact]
        public void XmlObjectMessageIsForwardedToTheJobProcess()
        {
            TcpListener target = Listen();
            try
            {
                string metaData = Message(new Ralmeno.VCSPFarm.RemoteMessage(), PortOf(target));
                SendOnly(Control, "<XmlObjectMessage metaData=\"" + metaData + "\" />");
                byte[] received = Accept(target);
                Assert.Equal(received.Length - 4, AveConverter.ToBigInt(received, 0));
                Assert.Contains("<TargetPort>" + PortOf(target) + "</TargetPort>", Encoding.UTF8.GetString(received, 4, received.Length - 4));
            }
            finally
            {
                target.Stop();
            }
        }

        [Theory]
        [InlineData("StartBackupDB", typeof(Ralmeno.VCSPFarm.BackupDbJobMessage), "DBAgentInfoXml", "DB", "BackupDBCompleted", "DocAveSPFarm2007DbBackup.exe")]
        [InlineData("StartRestoreDB", typeof(Ralmeno.VCSPFarm.RestoreDbJobMessage), "DBAgentInfoXml", "DB", "RestoreDBCompleted", "DocAveSPFarm2007DbRestore.exe")]
        [InlineData("StartBackupFEW", typeof(Ralmeno.VCSPFarm.BackupFEWJobMessage), "FEWAgentInfoXml", "FEW", "BackupFEWCompleted", "DocAveSPFarm2007FEWBackup.exe")]
        [InlineData("StartRestoreFEW", typeof(Ralmeno.VCSPFarm.RestoreFEWJobMessage), "FEWAgentInfoXml", "FEW", "RestoreFEWCompleted", "DocAveSPFarm2007FEWRestore.exe")]
        public void StartJobWhoseProgramCannotStartReportsTheFailureToTheControl(string element, Type type, string agentField, string folder, string completed, string exe)
        {
            string job = NewJob();
            Ralmeno.VCSPFarm.RemoteMessage message = (Ralmeno.VCSPFarm.RemoteMessage)Activator.CreateInstance(type);
            type.GetField("JobId").SetValue(message, job);
            type.GetField(agentField).SetValue(message, Agent("AgentInfo", "admin"));
            type.GetField("BackupNodeXml").SetValue(message, "<BackupNode name=\"WSS_Content\" />");
            TcpListener control = Listen();
            try
            {
                SendOnly(Member, "<" + element + " metaData=\"" + Message(message, PortOf(control)) + "\" />");
                string report = Encoding.UTF8.GetString(Accept(control));
                Assert.Contains("<XmlObjectMessage jobId=\"" + job + "\"", report);
                Assert.Contains("&lt;" + completed, report);
                Assert.Contains("Cannot start process " + exe, report);
                Assert.NotEmpty(Directory.GetFiles(Job(job, folder), "*.xml"));
            }
            finally
            {
                control.Stop();
            }
        }

        [Theory]
        [InlineData("StartVssBackup", typeof(Ralmeno.VCSPFarm.VssBackupJobMessage), "DBAgentInfoXml", "vss")]
        [InlineData("StartVssRestore", typeof(Ralmeno.VCSPFarm.VssRestoreJobMessage), "DBAgentInfoXml", "vss")]
        [InlineData("StartBackupIndex", typeof(Ralmeno.VCSPFarm.BackupIndexJobMessage), "IndexAgentInfoXml", "Index")]
        [InlineData("StartRestoreIndex", typeof(Ralmeno.VCSPFarm.RestoreIndexJobMessage), "IndexAgentInfoXml", "Index")]
        public void StartJobKeepsItsMessageInTheJobFolder(string element, Type type, string agentField, string folder)
        {
            string job = NewJob();
            Ralmeno.VCSPFarm.RemoteMessage message = (Ralmeno.VCSPFarm.RemoteMessage)Activator.CreateInstance(type);
            type.GetField("JobId").SetValue(message, job);
            type.GetField(agentField).SetValue(message, Agent("AgentInfo", "admin"));
            SendOnly(Member, "<" + element + " metaData=\"" + Message(message, 1) + "\" />");
            string[] kept = Directory.GetFiles(Job(job, folder), "*.xml");
            Assert.Single(kept);
            Assert.Contains("<" + element + " ", File.ReadAllText(kept[0]));
        }

        [Fact]
        public void StartMessageNamingNoFarmMessageIsRefused()
        {
            string job = NewJob();
            string answer = SendOnly(Member, "<StartBackupDB metaData=\"" + SecurityElement.Escape("<AgentInfo><JobId>" + job + "</JobId></AgentInfo>") + "\" />");
            Assert.Contains("Not a farm message: AgentInfo", answer);
            Assert.False(Directory.Exists(Job(job)));
        }

        [Fact]
        public void StopMemberLeavesTheStopFileForTheMembersDatabaseJob()
        {
            string job = NewJob();
            Directory.CreateDirectory(Job(job, "DB"));
            SendOnly(Member, "<SPDRJobControl><StopMember jobId=\"" + job + "\" memberType=\"D\" /></SPDRJobControl>");
            Assert.True(Appears(Job(job, "DB", "JobControlStop.cmd")));
        }

        [Fact]
        public void PsConfigControlAndNativeMemberControlKeepTheirMessagesForTheirPrograms()
        {
            string job = NewJob();
            SendOnly(Member, "<PsConfigControl jobId=\"" + job + "\">" + Agent("AgentInfo", "admin") + "</PsConfigControl>");
            Assert.True(Appears(Job(job, "psconfig", "PsConfig.xml")));
            // bin holds no DocAveNativeMemberControl.exe, so its program cannot start.
            string native = NewJob();
            XmlDocument doc = Send(Member, "<NativeMemberControl><NativeJobInfo><JobId>" + native + "</JobId></NativeJobInfo>" + Agent("MemberAgentInfo", "admin") + "</NativeMemberControl>");
            Assert.Equal("Cannot get farm tree.", ((XmlElement)doc.SelectSingleNode("//Error")).GetAttribute("message"));
            Assert.True(File.Exists(Job(native, "native", "nativeMember.xml")));
        }

        [Fact]
        public void GetFBAConfigInfoSendsTheWebConfigWithoutACopyInTheSitesFolder()
        {
            Assert.Contains("hasWebConfigFile&gt;true", FBAConfigInfo("7"));
            Assert.False(File.Exists(Path.Combine(mService.Root, "temp", "site7", "webconfig.xml")));
        }

        [Fact]
        public void GetFBAConfigInfoForASiteWithoutWebConfigSaysSo()
        {
            Assert.Contains("hasWebConfigFile&gt;false", FBAConfigInfo("8"));
        }

        /// <summary>What the member sends the control for GetFBAConfigInfo of the IIS web site fbaId.</summary>
        private string FBAConfigInfo(string fbaId)
        {
            TcpListener control = Listen();
            try
            {
                SendOnly(Member, "<GetFBAConfigInfo sessionId=\"" + Guid.NewGuid() + "\" controlHost=\"127.0.0.1\" controlPort=\"" + PortOf(control) + "\" jobId=\"J\" fbaId=\"" + fbaId + "\" />");
                return Encoding.UTF8.GetString(Accept(control));
            }
            finally
            {
                control.Stop();
            }
        }

        [Fact]
        public void SaveFBAConfigFileWritesTheSitesWebConfig()
        {
            SendOnly(Member, "<SaveFBAConfigFile sessionId=\"" + Guid.NewGuid() + "\" controlHost=\"127.0.0.1\" controlPort=\"1\" jobId=\"J\" filePath=\""
                + SecurityElement.Escape(Path.Combine(mService.Root, "temp", "site7") + "\\web.config") + "\"><configuration><system.web /></configuration></SaveFBAConfigFile>");
            Assert.Equal("<configuration><system.web /></configuration>", File.ReadAllText(Path.Combine(mService.Root, "temp", "site7", "web.config")));
        }

        [Fact]
        public void SaveFBAConfigFileWritesNoFileThatIsNotASitesWebConfig()
        {
            // temp/web.config is in no web site's root folder.
            string file = Path.Combine(mService.Root, "temp", "web.config");
            SendOnly(Member, "<SaveFBAConfigFile sessionId=\"" + Guid.NewGuid() + "\" controlHost=\"127.0.0.1\" controlPort=\"1\" jobId=\"J\" filePath=\""
                + SecurityElement.Escape(file) + "\"><configuration /></SaveFBAConfigFile>");
            Assert.False(File.Exists(file));
        }
    }
}

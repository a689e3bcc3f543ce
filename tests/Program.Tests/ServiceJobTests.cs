using System;
using System.Diagnostics;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading;
using System.Xml;
using Ralmeno.Common;
using Xunit;

namespace Program.Tests
{
    /// <summary>
    /// The jobs the agent service does itself, each sent over 127.0.0.1 to the running MainServ of
    /// the ServiceFixture, with the answer or the effect read back.
    /// </summary>
    [Collection("Service")]
    public class ServiceJobTests
    {
        private ServiceFixture mService;

        public ServiceJobTests(ServiceFixture service)
        {
            mService = service;
        }

        private string Data(string name)
        {
            return Path.Combine(mService.Root, "data", name);
        }

        private static Process Start(string dir, string script)
        {
            ProcessStartInfo info = new ProcessStartInfo("/bin/sh", "-c \"" + script + "\"");
            info.UseShellExecute = false;
            info.WorkingDirectory = dir;
            return Process.Start(info);
        }

        private static Process Sleep()
        {
            ProcessStartInfo info = new ProcessStartInfo("sleep", "30");
            info.UseShellExecute = false;
            Process p = Process.Start(info);
            // Until the child has exec'd, it still carries the test host's name, which the agent
            // compares with the name in ActiveProcess.cfg.
            for (int i = 0; i < 100 && Process.GetProcessById(p.Id).ProcessName != "sleep"; i++)
                System.Threading.Thread.Sleep(20);
            return p;
        }

        private static bool Ends(Process p)
        {
            bool ended = p.WaitForExit(10000);
            if (!ended)
                p.Kill();
            return ended;
        }

        private static void SendBlock(AveNetwork conn, byte type, int headerLength, string body)
        {
            byte[] data = Encoding.UTF8.GetBytes(body);
            byte[] buf = new byte[headerLength + data.Length];
            buf[0] = type;
            AveConverter.ToBigBytes(data.Length, buf, 5);
            data.CopyTo(buf, headerLength);
            conn.SendBinary(buf, 0, buf.Length);
        }

        private static string ReadBlock(AveNetwork conn, int headerLength)
        {
            byte[] header = new byte[headerLength];
            conn.ReceiveBinary(header, 0, headerLength);
            byte[] body = new byte[AveConverter.ToBigInt(header, 5)];
            conn.ReceiveBinary(body, 0, body.Length);
            return header[0] + ":" + Encoding.UTF8.GetString(body);
        }

        private static string ReadText(AveNetwork conn)
        {
            byte[] len = new byte[4];
            conn.ReceiveBinary(len, 0, 4);
            byte[] text = new byte[AveConverter.ToBigInt(len, 0)];
            conn.ReceiveBinary(text, 0, text.Length);
            return Encoding.UTF8.GetString(text);
        }

        [Fact]
        public void LogCollectFindsNoRootUnderMono()
        {
            // The root is cut from the library's path at backslashes; Mono's path has none, so the
            // root is the library file itself, and packing its Ralmeno\Logs fails. The version
            // step first waits out the SQL Server connection (about 15 s).
            XmlDocument doc = mService.Send("<Request type=\"24\"><LogCollect /></Request>");
            XmlElement error = (XmlElement)doc.SelectSingleNode("/Response/Error");
            Assert.Contains("Not a directory", error.GetAttribute("message"));
        }

        [Fact]
        public void LogControlSetsAndReportsTheLevel()
        {
            try
            {
                XmlDocument set = mService.Send("<Request type=\"20\"><LogControl action=\"setLevel\" level=\"Debug\" /></Request>");
                Assert.Equal("Debug", set.SelectSingleNode("/Response/Confirmation/@message").Value);
                XmlDocument env = new XmlDocument();
                env.Load(Data("VCEnv.cfg"));
                Assert.Equal("3", env.DocumentElement.GetAttribute("logLevel"));
                XmlDocument get = mService.Send("<Request type=\"20\"><LogControl action=\"getLevel\" /></Request>");
                Assert.Equal("Debug", get.SelectSingleNode("/Response/Confirmation/@message").Value);
            }
            finally
            {
                mService.Send("<Request type=\"20\"><LogControl action=\"setLevel\" level=\"Info\" /></Request>");
            }
        }

        [Fact]
        public void AgentCacheSettingsReportTheCacheLocation()
        {
            XmlDocument doc = mService.Send("<Request type=\"150\"><AgentCacheSettinges>"
                + "<AgentCacheSetting module=\"Backup\" location=\"C:\\cache\" domain=\"\" user=\"\" password=\"\" />"
                + "</AgentCacheSettinges></Request>");
            XmlElement setting = (XmlElement)doc.SelectSingleNode("/Response/AgentCacheSettinges/AgentCacheSetting");
            Assert.Equal("Backup", setting.GetAttribute("module"));
            Assert.Equal("C:\\cache", setting.GetAttribute("location"));
            Assert.Equal("0", setting.GetAttribute("sizeLimit"));
        }

        [Fact]
        public void CheckJobSeesARunningJobProcess()
        {
            Process job = Sleep();
            try
            {
                File.WriteAllText(Data("ActiveProcess.cfg"), "sleep\t" + job.Id + "\n" + "gone\t999999\n");
                XmlDocument doc = mService.Send("<Request type=\"0\"><CheckJob /></Request>");
                Assert.Equal("true", doc.SelectSingleNode("/Response/CheckJob/@hasRunningJob").Value);
                Assert.DoesNotContain("gone", File.ReadAllText(Data("ActiveProcess.cfg")));
            }
            finally
            {
                job.Kill();
                File.Delete(Data("ActiveProcess.cfg"));
            }
        }

        [Fact]
        public void UserInformationsAreKeptAndReadBackByUserInfoId()
        {
            AveCrypto crypto = new AveCrypto();
            mService.Send("<Request type=\"0\"><UserInformations><UserInformation id=\"acc1\" domain=\"" + crypto.Encrypt("DOM")
                + "\" userName=\"" + crypto.Encrypt("bob") + "\" password=\"" + crypto.Encrypt("pw") + "\" /></UserInformations>"
                + "<TestAgentInfo /></Request>");
            XmlDocument doc = mService.Send("<Request type=\"0\"><UserInfoId ID=\"acc1\" /></Request>");
            XmlElement user = (XmlElement)doc.SelectSingleNode("/Response/UserInformations/UserInformation");
            Assert.Equal("DOM", user.GetAttribute("domain"));
            Assert.Equal("bob", user.GetAttribute("userName"));
            Assert.Contains("id=\"acc1\"", File.ReadAllText(Data("Agent.dat")));
        }

        [Fact]
        public void StandbyControlPointsTheAgentAtTheStandbyManager()
        {
            string env = File.ReadAllText(Data("VCEnv.cfg"));
            try
            {
                XmlDocument doc = mService.Send("<Request type=\"119\"><StandbyControlMessage host=\"127.0.0.2\" port=\"14100\" /></Request>");
                Assert.Equal("succeed", doc.SelectSingleNode("/Response/Confirmation/@message").Value);
                XmlDocument cfg = new XmlDocument();
                cfg.Load(Data("VCEnv.cfg"));
                XmlElement server = (XmlElement)cfg.SelectSingleNode("//VaultServer");
                Assert.Equal("127.0.0.2", server.GetAttribute("HAHost"));
                Assert.Equal("14100", server.GetAttribute("HAPort"));
            }
            finally
            {
                File.WriteAllText(Data("VCEnv.cfg"), env);
            }
        }

        [Fact]
        public void TestAgentInfoAnswers()
        {
            XmlDocument doc = mService.Send("<Request type=\"154\"><TestAgentInfo /></Request>");
            Assert.Equal("154", doc.SelectSingleNode("/Response/@type").Value);
            Assert.NotNull(doc.SelectSingleNode("/Response/TestAgentInfo"));
        }

        [Fact]
        public void AgentTypeVerificationListsWhatThisMachineCannotRun()
        {
            XmlDocument doc = mService.Send("<Request type=\"33\"><AgentTypeVerification /></Request>");
            XmlElement verification = (XmlElement)doc.SelectSingleNode("/Response/AgentTypeVerification");
            Assert.Equal("0", verification.GetAttribute("type"));
            Assert.Equal("false", verification.GetAttribute("installSP"));
            // Without SharePoint, Replicator (268435456) is among the agent types refused.
            Assert.NotNull(verification.SelectSingleNode("AgentType[.='268435456']"));
        }

        [Fact]
        public void AgentVerificationSavesTheStoreLocation()
        {
            string env = File.ReadAllText(Data("VCEnv.cfg"));
            string store = Path.Combine(mService.Root, "store");
            Directory.CreateDirectory(store);
            try
            {
                XmlDocument doc = mService.Send("<Request type=\"33\"><AgentVerification default=\"true\" defLogin=\"true\" location=\""
                    + store + "\\\" type=\"0\" /></Request>");
                Assert.Equal("Succeed", doc.SelectSingleNode("/Response/Confirmation/@message").Value);
                XmlDocument cfg = new XmlDocument();
                cfg.Load(Data("VCEnv.cfg"));
                Assert.Equal(store, cfg.DocumentElement.GetAttribute("location"));
                Assert.Equal("true", cfg.DocumentElement.GetAttribute("defLogin"));
            }
            finally
            {
                File.WriteAllText(Data("VCEnv.cfg"), env);
            }
        }

        [Fact]
        public void JobControlPausesResumesAndRemovesTheJobProcess()
        {
            // A job registered as the agent's job starters register it: jobs\<id>\jobinfo.xml and
            // the pid in JobPid.txt. The job stops on Pause.cmd or JobControlStop.cmd.
            string dir = Path.Combine(mService.Root, "jobs", "IB1");
            Directory.CreateDirectory(dir);
            string script = "while [ ! -f Pause.cmd ] && [ ! -f JobControlStop.cmd ]; do sleep 0.1; done";
            XmlDocument info = new XmlDocument();
            info.LoadXml("<jobcontrol />");
            info.DocumentElement.SetAttribute("agentType", "1024");
            info.DocumentElement.SetAttribute("procName", "DocAve.SP2010.Item.Backup");
            info.DocumentElement.SetAttribute("workingDir", dir);
            info.DocumentElement.SetAttribute("cmd", "/bin/sh");
            info.DocumentElement.SetAttribute("arguments", XmlConvert.EncodeName("-c \"" + script + "\""));
            info.Save(Path.Combine(dir, "jobinfo.xml"));
            File.WriteAllText(Path.Combine(dir, "content.xml"), "<content />");
            Process job = Start(dir, script);
            Process resumed = null;
            try
            {
                File.WriteAllText(Path.Combine(dir, "JobPid.txt"), job.Id.ToString());
                string agent = "<AgentInfo agentAddress=\"127.0.0.1\" default=\"true\" /></JobControl></Request>";

                XmlDocument pause = mService.Send("<Request type=\"0\"><JobControl jobId=\"IB1\" action=\"Pause\">" + agent);
                Assert.Equal("Success", pause.SelectSingleNode("//Confirmation/@message").Value);
                Assert.True(Ends(job));
                Assert.Contains("message=\"Inactive\"", mService.WaitForReceived("jobId=\"IB1\"", 10));

                XmlDocument resume = mService.Send("<Request type=\"0\"><JobControl jobId=\"IB1\" action=\"Resume\">" + agent);
                Assert.Equal("Success", resume.SelectSingleNode("//Confirmation/@message").Value);
                Assert.Contains("controlAction=\"1\"", File.ReadAllText(Path.Combine(dir, "content.xml")));
                resumed = Process.GetProcessById(int.Parse(File.ReadAllText(Path.Combine(dir, "JobPid.txt"))));
                Assert.False(resumed.HasExited);

                XmlDocument remove = mService.Send("<Request type=\"0\"><JobControl jobId=\"IB1\" action=\"Remove\">" + agent);
                Assert.Equal("Success", remove.SelectSingleNode("//Confirmation/@message").Value);
                Assert.True(Ends(resumed));
                Assert.False(Directory.Exists(dir));
            }
            finally
            {
                foreach (Process p in new Process[] { job, resumed })
                    if (p != null && !p.HasExited)
                        p.Kill();
            }
        }

        [Fact]
        public void JobControlRefusesAJobIdOutsideTheJobsFolder()
        {
            XmlDocument doc = mService.Send("<Request type=\"0\"><Control jobId=\"..\\data\" action=\"Remove\">"
                + "<AgentInfo agentAddress=\"127.0.0.1\" default=\"true\" /></Control></Request>");
            Assert.Contains("Invalid job id", doc.SelectSingleNode("/Response/Error/@message").Value);
            Assert.True(File.Exists(Data("VCEnv.cfg")));
        }

        [Fact]
        public void ProcessControlKillsTheActiveJobProcesses()
        {
            Process job = Sleep();
            try
            {
                File.WriteAllText(Data("ActiveProcess.cfg"), "sleep\t" + job.Id + "\t1024\tSB20261213\n");
                XmlDocument doc = mService.Send("<Request type=\"0\"><ProcessControl restart=\"true\" killJob=\"true\" /></Request>");
                Assert.Equal("restart", doc.SelectSingleNode("/Response/Confirmation/@message").Value);
                Assert.True(Ends(job));
                Assert.Contains("message=\"Failed\"", mService.WaitForReceived("jobId=\"SB20261213\"", 10));
            }
            finally
            {
                File.Delete(Data("ActiveProcess.cfg"));
            }
        }

        [Fact]
        public void ConnectForwardsDataBetweenTwoAgents()
        {
            // A connection naming a target process that is gone is refused.
            AveNetwork gone = AveNetwork.Connect("127.0.0.1", mService.Port);
            gone.SendMessage("<Connect connectionType=\"Sender\" jobId=\"AA0\" checkTargetProcess=\"true\" targetProcessId=\"999999\" />");
            Assert.Contains("already exited", ReadText(gone));
            gone.Shutdown();

            AveNetwork sender = AveNetwork.Connect("127.0.0.1", mService.Port);
            AveNetwork receiver = AveNetwork.Connect("127.0.0.1", mService.Port);
            try
            {
                sender.SendMessage("<Connect connectionType=\"Sender\" jobId=\"AA1\" />");
                receiver.SendMessage("<Connect connectionType=\"Receiver\" jobId=\"AA1\" />");
                Assert.Equal("<Confirm jobId=\"aa1\">", ReadText(receiver));
                Assert.Equal("<Confirm jobId=\"aa1\">", ReadText(sender));
                SendBlock(sender, 1, 9, "open");
                Assert.Equal("1:open", ReadBlock(receiver, 9));
                SendBlock(receiver, 2, 16, "opened");
                Assert.Equal("2:opened", ReadBlock(sender, 16));
                SendBlock(sender, 205, 9, "data");
                Assert.Equal("205:data", ReadBlock(receiver, 9));
                byte[] confirm = Encoding.UTF8.GetBytes("got it");
                byte[] len = new byte[4];
                AveConverter.ToBigBytes(confirm.Length, len, 0);
                receiver.SendBinary(len, 0, 4);
                receiver.SendBinary(confirm, 0, confirm.Length);
                Assert.Equal("<Confirm msg=\"Succeed\">", ReadText(sender));
                SendBlock(sender, 204, 9, "");
                Assert.Equal("204:", ReadBlock(receiver, 9));
                SendBlock(receiver, 2, 16, "done");
                Assert.Equal("2:done", ReadBlock(sender, 16));
            }
            finally
            {
                sender.Shutdown();
                receiver.Shutdown();
            }
        }

        [Fact]
        public void FileTransferStoresTheFileInTheTempFolder()
        {
            byte[] content = Encoding.UTF8.GetBytes("file body");
            AveNetwork conn = AveNetwork.Connect("127.0.0.1", mService.Port);
            try
            {
                conn.SendMessage("<FileTransfer fileName=\"sent.txt\" fileSize=\"" + content.Length + "\" />");
                conn.SendBinary(content, 0, content.Length);
                XmlDocument doc = new XmlDocument();
                doc.LoadXml(conn.ReceiveMessage());
                Assert.Equal("sent.txt", doc.SelectSingleNode("/Response/FileTransfer/@fileName").Value);
            }
            finally
            {
                conn.Shutdown();
            }
            Assert.Equal("file body", File.ReadAllText(Path.Combine(mService.Root, "temp", "sent.txt")));
        }

        [Fact]
        public void AnUnknownJobIsNotAnswered()
        {
            Assert.ThrowsAny<Exception>(() => mService.Send("<Request type=\"0\"><NoSuchJob /></Request>"));
        }
    }
}

using System;
using System.IO;
using System.IO.Compression;
using System.Security;
using System.Xml;
using Ralmeno.Common;
using Xunit;

namespace Program.Tests
{
    /// <summary>
    /// The messages the agent answers by starting one of its programs: the programs are laid into
    /// the service fixture's root (bin, and data for the patcher); the programs inherit from the
    /// service the farm file of the SharePoint stand-in (SPSTANDIN_FARM) and the registry.
    /// </summary>
    [Collection("Service")]
    public class ServiceProgramTests
    {
        private ServiceFixture mService;

        public ServiceProgramTests(ServiceFixture service)
        {
            mService = service;
            service.Lay("bin", "DocPriteVel.exe", "DocRenteLio.exe", "DocNorveRa.exe", "DocAveAPVCRestart20.exe",
                "Ralmeno.dll", "Microsoft.SharePoint.dll");
            service.Lay("data", "DocPelriTix.exe", "Ralmeno.dll");
            string farm = Path.Combine(service.Root, "temp", "farm.xml");
            File.WriteAllText(farm, "<Farm name=\"SPFarm_Config\"><WebApplication name=\"SharePoint - 80\" url=\"http://sp1/\">"
                + "<IisSettings zone=\"Default\" /><ContentDatabase name=\"WSS_Content\" server=\"localhost\" maximumSiteCount=\"15000\">"
                + "<Site url=\"http://sp1/sites/a\"><Web title=\"Top\" /></Site></ContentDatabase></WebApplication></Farm>");
            Environment.SetEnvironmentVariable("SPSTANDIN_FARM", farm);
            UseRegistry(service);
        }

        /// <summary>The programs read the agent's service key from a registry of this root's own.</summary>
        internal static void UseRegistry(ServiceFixture service)
        {
            string key = Path.Combine(service.Root, "registry", "LocalMachine", "system", "currentcontrolset", "services", "docave communication service");
            Directory.CreateDirectory(key);
            File.WriteAllText(Path.Combine(key, "values.xml"), "<values><value name=\"ImagePath\" type=\"string\">"
                + SecurityElement.Escape(service.Root.Replace('/', '\\') + "\\bin\\VaultClientService.exe") + "</value></values>");
            Environment.SetEnvironmentVariable("MONO_REGISTRY_PATH", Path.Combine(service.Root, "registry"));
        }

        [Fact]
        public void ContentDatabaseRequestAnswersWithWhatDocPriteVelWrote()
        {
            XmlDocument doc = mService.Send("<Request type=\"235\"><SPContentDBRequest webAppUrl=\"http://sp1/\"><AgentInfo userInfoId=\"u1\" /></SPContentDBRequest></Request>");
            XmlElement db = (XmlElement)doc.SelectSingleNode("/Response/SPContentDBResponse/SPContentDBInfo");
            Assert.Equal("WSS_Content", db.GetAttribute("name"));
            Assert.Equal("1", db.GetAttribute("currentSites"));
        }

        [Fact]
        public void ContentDatabaseRequestForAnUnknownWebApplicationReportsTheFailure()
        {
            XmlDocument doc = mService.Send("<Request type=\"235\"><SPContentDBRequest webAppUrl=\"http://nowhere/\"><AgentInfo userInfoId=\"u1\" /></SPContentDBRequest></Request>");
            Assert.Equal("DocPriteVel failed.", ((XmlElement)doc.SelectSingleNode("//Error")).GetAttribute("message"));
        }

        [Fact]
        public void LoadWebAppRequestAnswersWithTheListDocRenteLioWrote()
        {
            XmlDocument doc = mService.Send("<Request type=\"230\"><AgentLoadWebApp><AgentInfo userInfoId=\"u1\" /></AgentLoadWebApp></Request>");
            XmlElement app = (XmlElement)doc.SelectSingleNode("/Response/AgentLoadWebApp/WebAppInfo");
            Assert.Equal("http://sp1/", app.GetAttribute("url"));
            Assert.Equal("false", app.GetAttribute("installed"));
            Assert.Equal("true", app.GetAttribute("execSuccessful"));
        }

        [Fact]
        public void InstallSolutionRequestReportsDocRenteLiosFailure()
        {
            // The farm holds no end-user restore solution and the SharePoint host's stsadm.exe is not here: the program ends with 1.
            XmlDocument doc = mService.Send("<Request type=\"230\"><AgentInstallSln selectAll=\"false\"><AgentInfo userInfoId=\"u1\" /><WebAppInfo url=\"http://sp1/\" /></AgentInstallSln></Request>");
            Assert.Equal("DocRenteLio failed.", ((XmlElement)doc.SelectSingleNode("//Error")).GetAttribute("message"));
        }

        [Fact]
        public void BIUserRequestAnswersEmptyWhenDocNorveRaLeavesNoOwnerInfo()
        {
            try
            {
                XmlDocument doc = mService.Send("<Request type=\"240\"><BIUser userInfoId=\"u1\"><Site url=\"http://sp1/sites/a\" /></BIUser></Request>");
                Assert.Equal("<Response type=\"240\"></Response>", doc.OuterXml);
            }
            finally
            {
                DeleteNorveRaLog("-o");
            }
        }

        [Fact]
        public void BIDataSizeRequestIsEchoedAndReportedToTheManager()
        {
            try
            {
                XmlDocument doc = mService.Send("<Request type=\"241\"><AgentInfo userInfoId=\"u1\" /><BIDataSize odbc=\"DSN=bi\" /></Request>");
                Assert.Equal("DSN=bi", ((XmlElement)doc.SelectSingleNode("/Response/BIDataSize")).GetAttribute("odbc"));
                Assert.Contains("<Request type=\"241\"><Response type=\"241\"><BIDataSize odbc=\"DSN=bi\" /></Response></Request>", mService.WaitForReceived("DSN=bi", 60));
            }
            finally
            {
                DeleteNorveRaLog("-s");
            }
        }

        [Fact]
        public void RestartRequestIsConfirmedAndDocAveAPVCRestart20EndsTheBrowserOfBrowserPid()
        {
            // A process named as the agent's browser (a copy of sleep) whose id the agent keeps in data\BrowserPid.txt.
            string browser = Path.Combine(mService.Root, "temp", "DocAveSP2007Browser");
            string pidFile = Path.Combine(mService.Root, "data", "BrowserPid.txt");
            File.Copy("/bin/sleep", browser, true);
            using (System.Diagnostics.Process process = System.Diagnostics.Process.Start(browser, "60"))
            {
                try
                {
                    File.WriteAllText(pidFile, process.Id.ToString());
                    XmlDocument doc = mService.Send("<Request type=\"9\"><ProcessControl restart=\"true\" killJob=\"false\" /></Request>");
                    Assert.Equal("restart", ((XmlElement)doc.SelectSingleNode("/Response/Confirmation")).GetAttribute("message"));
                    Assert.True(process.WaitForExit(30000));
                }
                finally
                {
                    if (!process.HasExited)
                        process.Kill();
                    File.Delete(pidFile);
                }
            }
        }

        [Fact]
        public void PatchRequestInstallsThePackageThroughDocPelriTix()
        {
            string bin = Path.Combine(mService.Root, "bin");
            string version = File.ReadAllText(Path.Combine(mService.Root, "data", "version.txt"));
            try
            {
                Patch("42", "Tool.txt", "Tool.txt");
                string report = mService.WaitForReceived("serialNo=\"42\" message", 60);
                Assert.True(report.Contains("message=\"Patch installed successfully.\" oldVersion=\"6.0.0\""), report);
                Assert.Equal("tool 6.1.0", File.ReadAllText(Path.Combine(bin, "Tool.txt")));
                Assert.StartsWith("6.1.0", File.ReadAllText(Path.Combine(mService.Root, "data", "version.txt")));
                Assert.Contains("/c net stop DocAve Communication Service", File.ReadAllText(Path.Combine(mService.Root, "temp", "cmd.log")));
            }
            finally
            {
                File.WriteAllText(Path.Combine(mService.Root, "data", "version.txt"), version);
            }
        }

        [Fact]
        public void PatchMissingAFileOfItsListIsRolledBackAndReported()
        {
            Patch("43", "Tool.txt", "Missing.txt");
            Assert.Contains("newVersion=\"6.1.0\"", mService.WaitForReceived("serialNo=\"43\" message", 60));
            Assert.StartsWith("6.0.0", File.ReadAllText(Path.Combine(mService.Root, "data", "version.txt")));
            Assert.False(Directory.Exists(Path.Combine(mService.Root, "data", "curversion")));
        }

        [Fact]
        public void PatchOverALargerPatchFileLeftFromAnEarlierRunIsUnpacked()
        {
            // The patch.zip of an earlier run, larger than the new package.
            byte[] noise = new byte[100000];
            new Random(1).NextBytes(noise);
            using (ZipArchive old = new ZipArchive(File.Create(Path.Combine(mService.Root, "data", "patch.zip")), ZipArchiveMode.Create))
            using (Stream entry = old.CreateEntry("old.bin").Open())
                entry.Write(noise, 0, noise.Length);
            Patch("44", "Tool.txt", "Missing.txt");
            Assert.Contains("newVersion=\"6.1.0\"", mService.WaitForReceived("serialNo=\"44\" message", 60));
        }

        /// <summary>
        /// Sends a PatchRequest and then, as the manager does, the package: version 6.1.0, a file list
        /// naming listed (placed into bin) and packed (the file in the package), and the patcher.
        /// The patcher stops and starts the service through cmd.exe: a script on PATH stands in for it.
        /// </summary>
        private void Patch(string serialNo, string packed, string listed)
        {
            Directory.CreateDirectory(Path.Combine(mService.Root, "bin", "SP2007Arch", "Config"));
            string cmdDir = Path.Combine(mService.Root, "temp", "cmd");
            string cmd = Path.Combine(cmdDir, "cmd.exe");
            if (!File.Exists(cmd))
            {
                Directory.CreateDirectory(cmdDir);
                File.WriteAllText(cmd, "#!/bin/sh\necho \"$*\" >> \"" + Path.Combine(mService.Root, "temp", "cmd.log") + "\"\n");
                System.Diagnostics.Process.Start("chmod", "+x \"" + cmd + "\"").WaitForExit();
                Environment.SetEnvironmentVariable("PATH", cmdDir + ":" + Environment.GetEnvironmentVariable("PATH"));
            }
            MemoryStream zip = new MemoryStream();
            using (ZipArchive archive = new ZipArchive(zip, ZipArchiveMode.Create, true))
            {
                Entry(archive, "version.txt", "6.1.0\r\n");
                Entry(archive, "xml.xml", "<Files><File filename=\"" + listed + "\" filepath=\"\\bin\\" + listed + "\" /></Files>");
                Entry(archive, packed, "tool 6.1.0");
                archive.CreateEntryFromFile(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "DocPelriTix.exe"), "DocPelriTix.exe");
            }
            byte[] data = zip.ToArray();
            AveNetwork conn = AveNetwork.Connect("127.0.0.1", mService.Port);
            try
            {
                conn.SendMessage("<Request type=\"161\"><PatchRequest><Patch fileURL=\"patch.zip\" serialNo=\"" + serialNo
                    + "\" domain=\"\" userName=\"\" password=\"\" /></PatchRequest></Request>");
                Assert.Contains("Client patch start", conn.ReceiveMessage());
                conn.SendBinary(BitConverter.GetBytes(data.Length), 0, 4);
                conn.SendBinary(data, 0, data.Length);
                XmlDocument doc = new XmlDocument();
                doc.LoadXml(conn.ReceiveMessage());
                Assert.Equal(data.Length.ToString(), ((XmlElement)doc.SelectSingleNode("/Response/Confirmation")).GetAttribute("message"));
            }
            finally
            {
                conn.Shutdown();
            }
        }

        private static void Entry(ZipArchive archive, string name, string text)
        {
            using (StreamWriter writer = new StreamWriter(archive.CreateEntry(name).Open()))
            {
                writer.Write(text);
            }
        }

        /// <summary>
        /// 077's DocNorveRa takes only its four-argument form: given -o/-s it ends making its log
        /// folder "-o\Log" (-s) in the current folder. Removed after the test (by rm: the name holds a
        /// backslash, which MONO_IOMAP would turn into a separator).
        /// </summary>
        private static void DeleteNorveRaLog(string option)
        {
            foreach (string dir in Directory.GetDirectories(Environment.CurrentDirectory, option + "*"))
            {
                System.Diagnostics.Process.Start("rm", "-rf \"" + dir + "\"").WaitForExit();
            }
        }
    }
}

using System;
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
            string bin = Path.Combine(service.Root, "bin");
            foreach (string file in new[] { "Ralmeno.dll", "Microsoft.SharePoint.dll", "DocAveSPFarm2007Browser.exe" })
                File.Copy(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, file), Path.Combine(bin, file), true);
            File.Copy(Path.Combine(bin, "Ralmeno.dll"), Path.Combine(bin, "AgentAveSPFarm2007Control.dll"), true);
            File.Copy(Path.Combine(bin, "Ralmeno.dll"), Path.Combine(bin, "AgentAveSPFarm2007Member.dll"), true);
            // The browser loads the SharePoint search assemblies from the setup folder under CommonProgramFiles.
            string isapi = Path.Combine(service.Root, "common", "Microsoft Shared", "web server extensions", "12", "ISAPI");
            Directory.CreateDirectory(isapi);
            foreach (string dll in new[] { "Microsoft.SharePoint.Search.dll", "Microsoft.Office.Server.Search.dll" })
                File.Copy(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, dll), Path.Combine(isapi, dll), true);
            Environment.SetEnvironmentVariable("CommonProgramFiles", Path.Combine(service.Root, "common"));
            string farm = Path.Combine(service.Root, "temp", "farm2.xml");
            File.WriteAllText(farm, "<Farm name=\"SPFarm_Config\">"
                + "<WebApplication name=\"SharePoint - 80\" url=\"http://sp1/\"><ContentDatabase name=\"WSS_Content\" /></WebApplication>"
                + "<WebApplication name=\"SharePoint - 81\" url=\"http://sp1:81/\"><ContentDatabase name=\"WSS_Content81\" /></WebApplication>"
                + "<AdministrationWebApplication name=\"Central Administration\" url=\"http://sp1:2000/\" /></Farm>");
            Environment.SetEnvironmentVariable("SPSTANDIN_FARM", farm);
            ServiceProgramTests.UseRegistry(service);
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
    }
}

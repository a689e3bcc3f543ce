using System;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Threading.Tasks;
using Microsoft.SharePoint;
using Microsoft.Win32;
using Ralmeno.Common;
using Xunit;

namespace Program.Tests
{
    /// <summary>
    /// The site bin's event receiver (211 GarroZa.DeleteSiteEvent), raised by the SharePoint stand-in
    /// when a web or site collection is deleted: it asks the manager on 127.0.0.1 (the agent's
    /// VaultServer in VCEnv.cfg) for a backup and deletes only once the manager confirms.
    /// </summary>
    [Collection("Windows Forms")]
    public class SiteBinReceiverTests
    {
        const string Marker = "(This site is being backed up by RalmeNo before being deleted, please wait...)";

        // A site collection of two webs, the receiver registered on both, and the agent's root
        // (HKLM\SOFTWARE\ralmeno\DocAve5 path) whose VCEnv.cfg names the manager's port.
        static string NewFarm(int managerPort)
        {
            string root = Path.Combine(Path.GetTempPath(), "sitebin-" + Guid.NewGuid().ToString("N"), "agent");
            Directory.CreateDirectory(Path.Combine(root, "data"));
            const string receiver = "<EventReceiver class=\"GarroZa.DeleteSiteEvent\" assembly=\"Ralmeno\" />";
            File.WriteAllText(Path.Combine(root, "farm.xml"), "<Farm name=\"Farm1\"><WebApplication name=\"SP\" url=\"http://sp1/\">"
                + "<IisSettings zone=\"Default\" /><ContentDatabase name=\"WSS_Content\" server=\"127.0.0.1\"><Site url=\"http://sp1/sites/a\">"
                + "<Web title=\"Top\">" + receiver + "<Web name=\"sub\" title=\"Sub\">" + receiver + "</Web></Web></Site>"
                + "</ContentDatabase></WebApplication></Farm>");
            File.WriteAllText(Path.Combine(root, "data", "VCEnv.cfg"), "<VaultClient agentName=\"agent1\" agentAddress=\"agent1.local\">"
                + "<VaultServer host=\"127.0.0.1\" port=\"" + managerPort + "\" /></VaultClient>");
            Registry.LocalMachine.CreateSubKey(@"SOFTWARE\ralmeno\DocAve5").SetValue("path", root);
            if (Registry.LocalMachine.OpenSubKey(@"SYSTEM\CurrentControlSet\Services\DocAve Communication Service") == null)
                Registry.LocalMachine.CreateSubKey(@"SYSTEM\CurrentControlSet\Services\DocAve Communication Service")
                    .SetValue("ImagePath", root + "\\bin\\Agent.exe");
            SPStandIn.Load(Path.Combine(root, "farm.xml"));
            return Path.GetDirectoryName(root);
        }

        [Fact]
        public void DeletingAWebSendsItsBackupRequestAndDeletesItOnceTheManagerConfirms()
        {
            TcpListener manager = new TcpListener(IPAddress.Loopback, 0);
            manager.Start();
            string folder = NewFarm(((IPEndPoint)manager.LocalEndpoint).Port);
            Task<string> request = Task.Run(() =>
            {
                AveNetwork connection = AveNetwork.WrapExistConnection(manager.AcceptSocket());
                string message = connection.ReceiveMessage();
                connection.SendMessage("<Response><SiteBinBackup type=\"1\" /></Response>");
                connection.Shutdown();
                return message;
            });

            using (SPSite site = new SPSite("http://sp1/sites/a"))
                site.OpenWeb("sub").Delete();
            manager.Stop();

            Assert.Contains("<Request type=\"226\"><SiteBinBackup farmName=\"\" nodeType=\"200\" level=\"200\" agentAddress=\"agent1.local\" agentName=\"agent1\" "
                + "webAppName=\"http://sp1/\" siteCollectionName=\"http://sp1/sites/a\" siteName=\"sub\"", request.Result);
            using (SPSite site = new SPSite("http://sp1/sites/a"))
            {
                Assert.Empty(site.RootWeb.Webs);
                Assert.Equal("Top", site.RootWeb.Title);
            }
            Directory.Delete(folder, true);
        }

        [Fact]
        public void DeletingASiteWithNoManagerAnsweringKeepsItMarkedAsBeingBackedUp()
        {
            string folder = NewFarm(ServiceFixture.FreePort());

            using (SPSite site = new SPSite("http://sp1/sites/a"))
                site.Delete(false);

            using (SPSite site = new SPSite("http://sp1/sites/a"))
            {
                Assert.Equal("Top" + Marker, site.RootWeb.Title);
                Assert.False(site.RootWeb.Properties.ContainsKey("BackedUp"));
                Assert.Single(site.RootWeb.Webs);
            }
            Directory.Delete(folder, true);
        }
    }
}

using System;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Reflection;
using System.Threading;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using Microsoft.SharePoint;
using Microsoft.Win32;
using RalmeNo.FileShare;
using Ralmeno.Common;
using Xunit;

namespace Program.Tests
{
    // The SharePoint-hosted file-share connector (042): the host's part is done here, on a farm of
    // the SharePoint stand-in (static state, so these share the collection of the other farm tests).
    [Collection("Windows Forms")]
    public class FileShareConnectorTests
    {
        static string NewFarm(string fileShareFlag)
        {
            string farm = Dialogs.TempFile("fsdl", "<Farm name=\"Farm1\"><WebApplication name=\"SP\" url=\"http://sp1/\"><ContentDatabase name=\"WSS_Content\" server=\"127.0.0.1\">"
                + "<Site url=\"http://sp1/sites/fs\"><Web title=\"Team\"><List title=\"Files\" url=\"Files\" baseType=\"DocumentLibrary\" template=\"30000\">"
                + "<Item><Field name=\"FileLeafRef\" value=\"a.txt\" /><Field name=\"FileDirRef\" value=\"\" /><Field name=\"FSObjType\" value=\"0\" />"
                + "<Field name=\"FileShareFlag\" value=\"" + fileShareFlag + "\" /><Field name=\"38D7918E8D62_DiskName\" value=\"a (1).txt\" /></Item>"
                + "<Item><Field name=\"FileLeafRef\" value=\"Sub\" /><Field name=\"FileDirRef\" value=\"\" /><Field name=\"FSObjType\" value=\"1\" /></Item>"
                + "</List></Web></Site></ContentDatabase></WebApplication></Farm>");
            SPStandIn.Load(farm);
            return farm;
        }

        // The host raises ItemDeleting for the library's file a.txt, whose folder records the share.
        static SPItemEventProperties DeleteFile(SPWeb web)
        {
            SPList list = web.Lists["Files"];
            AveRootFolder root = new AveRootFolder { ID = Guid.NewGuid(), SPName = "Files", MediaPath = @"\\fs1\docs" };
            list.RootFolder.Properties["AVEROOTFOLDER"] = AveFileUtilities.Serialize(root);
            SPItemEventProperties properties = new SPItemEventProperties { Web = web, ListItem = list.Items[0], ListId = list.ID, ListTitle = "Files", BeforeUrl = "Files/a.txt" };
            new AveFSDLItemEventHandler().ItemDeleting(properties);
            return properties;
        }

        [Fact]
        public void DeletingAFileRecordsItsShareNameInItsFolder()
        {
            string farm = NewFarm("0");
            using (SPWeb web = new SPSite("http://sp1/sites/fs").OpenWeb())
            {
                Assert.False(DeleteFile(web).Cancel);
            }

            SPStandIn.Load(farm);
            using (SPWeb web = new SPSite("http://sp1/sites/fs").OpenWeb())
            {
                AveRootFolder record = AveFileUtilities.Deserialize((string)web.Lists["Files"].RootFolder.Properties["AVEROOTFOLDER"]);
                Assert.Equal("a (1).txt", record.DeletedFiles["a.txt"]);
            }
        }

        [Fact]
        public void AFileWhoseAddNeverSettledIsNotRecorded()
        {
            NewFarm("-1");
            using (SPWeb web = new SPSite("http://sp1/sites/fs").OpenWeb())
            {
                DeleteFile(web);
                AveRootFolder record = AveFileUtilities.Deserialize((string)web.Lists["Files"].RootFolder.Properties["AVEROOTFOLDER"]);
                Assert.Empty(record.DeletedFiles);
            }
        }

        // A library connected to Cloud Files: its settled file a.txt is the object "a (1).txt" of the
        // container, put there by the account's owner. The host renames it to b.txt and raises
        // ItemFileMoved: the connector moves the object, uploading it under the new name.
        [Fact]
        public void RenamingAFileMovesItsCloudFilesObject()
        {
            com.mosso.cloudfiles.Connection owner = new com.mosso.cloudfiles.Connection(new com.mosso.cloudfiles.UserCredentials("acme", "key1"));
            owner.CreateContainer("eng");
            owner.PutStorageItem("eng", new MemoryStream(new byte[] { 1, 2, 3 }), "a (1).txt");

            RenameSettledFile(FSDLMediaType.CloudFiles, new CloudFileParms("acme", "key1", "eng").ToHashtable());

            Assert.Equal(new[] { "b.txt" }, owner.GetContainerItemList("eng"));
            Assert.Equal(new byte[] { 1, 2, 3 }, ((MemoryStream)owner.GetStorageItem("eng", "b.txt").ObjectStream).ToArray());
        }

        // A settled file whose add was not reported (flag "1") renamed from a.txt to b.doc: a new
        // extension is a rename too, so its disk name follows the new name.
        [Fact]
        public void RenamingAFileToAnotherExtensionSetsItsDiskName()
        {
            com.mosso.cloudfiles.Connection owner = new com.mosso.cloudfiles.Connection(new com.mosso.cloudfiles.UserCredentials("beta", "key1"));
            owner.CreateContainer("eng");
            owner.PutStorageItem("eng", new MemoryStream(new byte[] { 1, 2, 3 }), "a (1).txt");

            RenameSettledFile(FSDLMediaType.CloudFiles, new CloudFileParms("beta", "key1", "eng").ToHashtable(), "1", "b.doc");

            Assert.Equal(new[] { "b.doc" }, owner.GetContainerItemList("eng"));
            using (SPWeb web = new SPSite("http://sp1/sites/fs").OpenWeb())
            {
                Assert.Equal("b.doc", web.Lists["Files"].Items[0][AveFileUtilities.FILEDISKNAME]);
            }
        }

        // Connects the farm's library Files to the media's container "eng", renames its settled file
        // a.txt to b.txt (or the name given) and raises ItemFileMoved as SharePoint does (the rename's
        // message to the archive server finds none, at a free port).
        private static void RenameSettledFile(FSDLMediaType media, System.Collections.Hashtable parms, string fileShareFlag = "0", string newName = "b.txt")
        {
            NewFarm(fileShareFlag);
            CheckServer(ServiceFixture.FreePort());
            using (SPWeb web = new SPSite("http://sp1/sites/fs").OpenWeb())
            {
                SPList list = web.Lists["Files"];
                Connect(list, media, parms, "eng");
                list.Items[0].File.MoveTo("Files/" + newName, false);
                new AveFSDLItemEventHandler().ItemFileMoved(new SPItemEventProperties { Web = web, ListItem = list.Items[0], ListId = list.ID, ListTitle = "Files", BeforeUrl = "Files/a.txt", AfterUrl = "Files/" + newName });
            }
        }

        // A folder of a Cloud Files container whose objects were stored with a leading slash: deleting
        // it deletes them; moving it, which copies only the objects named without one, keeps them.
        [Fact]
        public void CloudFolderOfObjectsWithALeadingSlashIsDeletedAndNotLostInAMove()
        {
            com.mosso.cloudfiles.Connection owner = new com.mosso.cloudfiles.Connection(new com.mosso.cloudfiles.UserCredentials("gamma", "key1"));
            owner.CreateContainer("eng");
            owner.PutStorageItem("eng", new MemoryStream(new byte[] { 1 }), "/Sub/x.txt");
            owner.PutStorageItem("eng", new MemoryStream(new byte[] { 2 }), "/Old/y.txt");
            CloudConnection conn = new CloudConnection(new CloudFileParms("gamma", "key1", "eng").ToHashtable());

            new CloudDirectoryInfo("eng/Sub", conn).Delete();
            new CloudDirectoryInfo("eng/Old", conn).MoveTo("eng/New");

            Assert.Equal(new[] { "/Old/y.txt" }, owner.GetContainerItemList("eng"));
        }

        // Connects the library to the media at that path: settings through the connector's own save, the
        // root folder's record as the connector writes it.
        private static void Connect(SPList list, FSDLMediaType media, System.Collections.Hashtable parms, string mediaPath)
        {
            // The library's key for the saved settings is a placeholder: Encrypt throws, once the
            // settings are in the connector's cache, where the receiver reads them.
            try
            {
                AveFileUtilities.SaveNetShareInfo(list, new AveFileShareSettings { MediaType = media, ConnectionParms = parms });
            }
            catch (FormatException)
            {
            }
            list.RootFolder.Properties[AveFileUtilities.KEY_FSDL_ROOTFOLDER] = AveFileUtilities.Serialize(new AveRootFolder { ID = Guid.NewGuid(), SPName = "Files", MediaPath = mediaPath });
        }

        // A library connected to a local folder (UNC media, the folder its root, an account of the directory
        // file that the logon stand-in checks): a folder added to the library is made on disk and gets its record.
        [Fact]
        public void AddingAFolderCreatesItOnTheShareWithItsRecord()
        {
            string share = Path.Combine(Path.GetTempPath(), "fsdl-" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(share);
            Environment.SetEnvironmentVariable("ADSTANDIN_DIRECTORY", Dialogs.TempFile("directory",
                "<Directory><Domain name=\"corp.example.com\" netbios=\"CORP\"><User account=\"admin\" sid=\"S-1-5-21-1-2-3-500\" password=\"Secret1\" /></Domain></Directory>"));
            NewFarm("0");
            using (SPWeb web = new SPSite("http://sp1/sites/fs").OpenWeb())
            {
                SPList list = web.Lists["Files"];
                Connect(list, FSDLMediaType.UNCPath, new NormalFileParms("CORP\\admin", "Secret1", share, false).ToHashtable(), share);
                SPFolder folder = list.Items[1].Folder;
                new AveFSDLItemEventHandler().ItemAdded(new SPItemEventProperties { Web = web, ListItem = list.Items[1], ListId = list.ID, ListTitle = "Files", AfterUrl = "Files/Sub" });

                Assert.True(Directory.Exists(Path.Combine(share, "Sub")));
                AveRootFolder record = AveFileUtilities.Deserialize((string)web.GetFolder(folder.UniqueId).Properties[AveFileUtilities.KEY_FSDL_ROOTFOLDER]);
                Assert.Equal(Path.Combine(share, "Sub"), record.MediaPath);
            }
        }

        // A file on the share, asked about a user of the directory whom its access list does not name
        // (the tests run in a 64-bit process): no full control.
        [Fact]
        public void AUserTheFileDoesNotNameHasNoPermission()
        {
            string share = Path.Combine(Path.GetTempPath(), "fsdl-" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(share);
            File.WriteAllText(Path.Combine(share, "a.txt"), "a");
            Environment.SetEnvironmentVariable("ADSTANDIN_DIRECTORY", Dialogs.TempFile("directory",
                "<Directory><Domain name=\"corp.example.com\" netbios=\"CORP\"><User account=\"admin\" sid=\"S-1-5-21-1-2-3-500\" password=\"Secret1\" />"
                + "<User account=\"mlee\" sid=\"S-1-5-21-1-2-3-1105\" password=\"m0on\" /></Domain></Directory>"));
            using (NormalConnection conn = new NormalConnection(new NormalFileParms("CORP\\admin", "Secret1", share, false).ToHashtable()))
            {
                Assert.False(new NormalFileInfo(Path.Combine(share, "a.txt"), conn).IsHavePermission("mlee"));
            }
        }

        // ItemAdding for a new file: refused in a folder whose share contents were never loaded,
        // allowed in the loaded root folder.
        [Fact]
        public void AddingIntoAFolderThatIsNotLoadedIsCancelled()
        {
            NewFarm("0");
            using (SPWeb web = new SPSite("http://sp1/sites/fs").OpenWeb())
            {
                SPList list = web.Lists["Files"];
                list.RootFolder.Properties["AVEROOTFOLDER"] = AveFileUtilities.Serialize(new AveRootFolder { ID = Guid.NewGuid(), SPName = "Files", MediaPath = @"\\fs1\docs" });
                SPItemEventProperties intoSub = new SPItemEventProperties { Web = web, ListId = list.ID, ListTitle = "Files", AfterUrl = "Files/Sub/b.txt" };
                new AveFSDLItemEventHandler().ItemAdding(intoSub);
                SPItemEventProperties intoRoot = new SPItemEventProperties { Web = web, ListId = list.ID, ListTitle = "Files", AfterUrl = "Files/b.txt" };
                new AveFSDLItemEventHandler().ItemAdding(intoRoot);

                Assert.True(intoSub.Cancel);
                Assert.False(intoRoot.Cancel);
            }
        }

        [Fact]
        public void LoadMenuRendersItsLoadItems()
        {
            StringWriter html = new StringWriter();
            new FSDLLoadMenu(true).RenderControl(new HtmlTextWriter(html));
            Assert.Contains("id=\"LoadFolder\"", html.ToString());
            Assert.Contains("LoadItem('current')", html.ToString());
            Assert.Contains("id=\"LoadList\"", html.ToString());
            Assert.Contains("LoadItem('sub')", html.ToString());
            Assert.Contains("RalmeNoSPFileConnector/loadcurrentfolder.png", html.ToString());
        }

        // The list view's toolbar of a connected library, built while the licence reads expired (as the
        // licence check answers here): New, Upload and Actions are hidden and neither Load nor Sync is offered.
        [Fact]
        public void ToolbarOffersNoConnectorMenusWhileTheLicenceIsExpired()
        {
            NewFarm("0");
            using (SPWeb web = new SPSite("http://sp1/sites/fs").OpenWeb())
            {
                SPList list = web.Lists["Files"];
                list.RootFolder.Properties["AVEROOTFOLDER"] = AveFileUtilities.Serialize(new AveRootFolder { ID = Guid.NewGuid(), SPName = "Files" });
                SPContext.Current = new SPContext(web, list);
                AveFSDLMenuToolbar toolbar = new AveFSDLMenuToolbar(list.RootFolder, true, true, true, true, false, false);
                StringWriter html = new StringWriter();
                toolbar.RenderControl(new HtmlTextWriter(html));

                Assert.Contains("id=\"ListSettings\"", html.ToString());
                Assert.Contains("var listType=30000;", html.ToString());
                Assert.DoesNotContain("id=\"New0\"", html.ToString());
                Assert.DoesNotContain("id=\"Upload\"", html.ToString());
                Assert.DoesNotContain("LoadItem(", html.ToString());
                Assert.DoesNotContain("id=\"SynFolder\"", html.ToString());
            }
        }

        // The host serves the connector's new-library page (its controls set as the page markup would)
        // with no archive server answering: the page activates the connector's feature on the web, offers
        // the three media types and marks the server down for its scripts.
        [Fact]
        public void NewLibraryPageActivatesTheConnectorFeature()
        {
            string farm = NewFarm("0");
            using (SPWeb web = new SPSite("http://sp1/sites/fs").OpenWeb())
            {
                SPContext.Current = new SPContext(web, null);
                FSDLNew page = new FSDLNew();
                foreach (FieldInfo field in typeof(FSDLNew).GetFields(BindingFlags.NonPublic | BindingFlags.Instance))
                {
                    // The breadcrumb is the master page's, which needs a site map: left out.
                    if (typeof(Control).IsAssignableFrom(field.FieldType) && field.FieldType != typeof(SiteMapPath) && field.GetValue(page) == null)
                    {
                        field.SetValue(page, Activator.CreateInstance(field.FieldType));
                    }
                }
                CheckServer(ServiceFixture.FreePort());
                StringWriter output = new StringWriter();
                HttpContext context = new HttpContext(new HttpRequest("FSDLNew.aspx", "http://sp1/sites/fs/_layouts/FSDLNew.aspx", "ListTemplate=30000"), new HttpResponse(output));
                page.ProcessRequest(context);

                Assert.Equal("false", ((HiddenField)typeof(FSDLNew).GetField("IsServerAlive", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(page)).Value);
                DropDownList mediaTypes = (DropDownList)typeof(FSDLNew).GetField("FSDLTemplete", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(page);
                Assert.Equal(new[] { "UNCPath", "CloudFiles", "AzureFiles" }, mediaTypes.Items.Cast<ListItem>().Select(i => i.Value));
                DropDownList documentTemplates = (DropDownList)typeof(FSDLNew).GetField("DocumentTemplete", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(page);
                Assert.Equal("101", documentTemplates.SelectedValue);
            }
            Assert.Contains("e503c941-a831-492f-9a27-1dfa7e96d818", File.ReadAllText(farm), StringComparison.OrdinalIgnoreCase);
        }

        // The connector asks the archive server of the agent (127.0.0.1, port ServPort) whether it is
        // alive and licensed; the server here answers as a licence check must: expired.
        [Fact]
        public void ServerCheckAsksTheArchiveServerOnThisMachine()
        {
            TcpListener listener = new TcpListener(IPAddress.Loopback, 0);
            listener.Start();
            string received = null;
            Thread server = new Thread(() =>
            {
                AveNetwork connection = AveNetwork.WrapExistConnection(listener.AcceptSocket());
                received = connection.ReceiveMessage();
                connection.SendMessage("<ArchiveServer isAlive=\"true\"><License isExpire=\"true\" /></ArchiveServer>");
                connection.Shutdown();
            });
            server.Start();
            ServerAndLicenseStatus status = CheckServer(((IPEndPoint)listener.LocalEndpoint).Port);
            server.Join(10000);
            listener.Stop();

            Assert.Equal(AveFileUtilities.MESSAGE_TESTCONNECTION + AveFileUtilities.LIST_BASETYPE_FSDL, received);
            Assert.True(status.IsServerAlive);
            Assert.True(status.IsLicenseExpired);
        }

        [Fact]
        public void NoArchiveServerMeansServerDown()
        {
            ServerAndLicenseStatus status = CheckServer(ServiceFixture.FreePort());
            Assert.False(status.IsServerAlive);
            Assert.True(status.IsLicenseExpired);
        }

        // A library on the Azure container "eng" of account acme, served by the Blob service's stand-in
        // (stubs/BlobService), which the connector reaches as its proxy; the container's owner put the
        // blob of the settled file a.txt (disk name "a (1).txt") there. The host renames the file to
        // b.txt and raises ItemFileMoved: the blob is under the new name.
        [Fact]
        public void RenamingAFileOfAnAzureLibraryRenamesItsBlob()
        {
            string key = Convert.ToBase64String(System.Text.Encoding.ASCII.GetBytes("acme key"));
            string root = Path.Combine(Path.GetTempPath(), "blobs-" + Guid.NewGuid().ToString("N"));
            string container = Path.Combine(root, "acme", "eng");
            Directory.CreateDirectory(container);
            byte[] bytes = System.Text.Encoding.UTF8.GetBytes("the settled file");
            File.WriteAllBytes(Path.Combine(container, "a (1).txt"), bytes);
            int port = ServiceFixture.FreePort();
            System.Diagnostics.Process service = System.Diagnostics.Process.Start(new System.Diagnostics.ProcessStartInfo("mono",
                "\"" + ProgramRun.StubOutput("BlobService", "BlobService.exe") + "\" \"" + root + "\" " + port + " acme " + key) { UseShellExecute = false, RedirectStandardOutput = true });
            service.StandardOutput.ReadLine();
            IWebProxy proxy = WebRequest.DefaultWebProxy;
            try
            {
                // What http_proxy does for a host process; this one may have read its proxy
                // already, so it is set here for this run and restored after.
                WebRequest.DefaultWebProxy = new WebProxy("127.0.0.1", port);
                RenameSettledFile(FSDLMediaType.AzureFiles, new AzureFileParms("acme", key, "eng").ToHashtable());

                Assert.Equal(bytes, File.ReadAllBytes(Path.Combine(container, "b.txt")));
                Assert.False(File.Exists(Path.Combine(container, "a (1).txt")));
            }
            finally
            {
                WebRequest.DefaultWebProxy = proxy;
                service.Kill();
                Directory.Delete(root, true);
            }
        }

        static ServerAndLicenseStatus CheckServer(int port)
        {
            // The agent's root (its service key) and the archive server's port; a check made in the
            // last 10 seconds would be reused, so the last check's time is cleared.
            using (RegistryKey key = Registry.LocalMachine.CreateSubKey(@"SYSTEM\CurrentControlSet\Services\DocAve Communication Service"))
            {
                key.SetValue("ImagePath", "\"" + Path.GetTempPath() + "fsdlagent\\bin\\Agent.exe\"");
            }
            using (RegistryKey key = Registry.LocalMachine.CreateSubKey(@"SOFTWARE\ralmeno\DocAve5\ArchAudit"))
            {
                key.SetValue("ServPort", port, RegistryValueKind.DWord);
            }
            typeof(AveFileUtilities).GetField("mLastCheckTime", BindingFlags.NonPublic | BindingFlags.Static).SetValue(null, DateTime.MinValue);
            return AveFileUtilities.LicenseAndServerInfo(AveFileUtilities.LIST_BASETYPE_FSDL);
        }
    }
}

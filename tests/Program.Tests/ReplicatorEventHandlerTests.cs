using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading;
using System.Xml;
using Microsoft.SharePoint;
using Microsoft.Win32;
using Ralmeno.Replicator.EventHandler;
using Xunit;

namespace Program.Tests
{
    /// <summary>
    /// Plays the SharePoint host for 078's event receivers: the farm comes from the stand-in, the
    /// receiver's settings from ROOT\data\Replicator2008.xml (ROOT in HKLM\SOFTWARE\ralmeno\DocAve5),
    /// and a listener stand-in on 127.0.0.1 reads what the receiver sends. The receiver keeps one
    /// connection and its settings for the whole process, so both tests share them.
    /// </summary>
    [Collection("Windows Forms")]
    public class ReplicatorEventHandlerTests
    {
        static readonly string Root = Path.Combine(Path.GetTempPath(), "replevents-" + Guid.NewGuid().ToString("N"));
        static readonly TcpListener Listener = StartListener();
        static Socket sConnection;

        static TcpListener StartListener()
        {
            TcpListener listener = new TcpListener(IPAddress.Loopback, 0);
            listener.Start();
            Directory.CreateDirectory(Path.Combine(Root, "data"));
            File.WriteAllText(Path.Combine(Root, "data", "Replicator2008.xml"),
                "<Replicator2008><ListenerConfig port=\"" + ((IPEndPoint)listener.LocalEndpoint).Port + "\">"
                + "<HandlerConfig logLevel=\"Info\" excludedProcessNames=\"OWSTIMER\" disableAllEvents=\"false\" maxLogFileSize=\"10\" maxLogFileSurviveTime=\"7\" />"
                + "</ListenerConfig></Replicator2008>");
            Registry.LocalMachine.CreateSubKey(@"SOFTWARE\ralmeno\DocAve5").SetValue("Path", Root);
            return listener;
        }

        static SPListItem NewItem(string guidField)
        {
            SPStandIn.Load(Dialogs.TempFile("replevents", "<Farm name=\"Farm1\"><WebApplication name=\"SP\" url=\"http://sp1/\">"
                + "<IisSettings zone=\"Default\" /><ContentDatabase name=\"WSS_Content\" server=\"127.0.0.1\" connectTimeout=\"1\">"
                + "<Site url=\"http://sp1/sites/a\"><Web title=\"Top\"><List title=\"Tasks\"><Item><Field name=\"Title\" value=\"t1\" />" + guidField
                + "</Item><Field title=\"Due\" internalName=\"DueDate\" type=\"DateTime\" /></List><Web name=\"sub\" title=\"Sub\" /></Web></Site>"
                + "</ContentDatabase></WebApplication></Farm>"));
            return new SPSite("http://sp1/sites/a").RootWeb.Lists["Tasks"].Items.First();
        }

        static SPItemEventProperties Properties(SPEventReceiverType type, SPListItem item)
        {
            return new SPItemEventProperties
            {
                EventType = type, ListItem = item, ListId = item.ParentList.ID, ListItemId = item.ID,
                Web = item.ParentList.ParentWeb, UserLoginName = @"DOMAIN\user1", UserDisplayName = "User One"
            };
        }

        static void RaiseItemAdded(SPListItem item)
        {
            new AveItemEventReceiver().ItemAdded(Properties(SPEventReceiverType.ItemAdded, item));
        }

        /// <summary>The next message the receiver sends: 0x80, the XML, 0x00.</summary>
        static XmlDocument Receive()
        {
            if (sConnection == null)
            {
                Assert.True(Listener.Server.Poll(15000000, SelectMode.SelectRead), "the receiver did not connect");
                sConnection = Listener.AcceptSocket();
            }
            sConnection.ReceiveTimeout = 15000;
            byte[] one = new byte[1];
            MemoryStream body = new MemoryStream();
            sConnection.Receive(one);
            Assert.Equal(0x80, one[0]);
            while (sConnection.Receive(one) == 1 && one[0] != 0)
                body.WriteByte(one[0]);
            XmlDocument doc = new XmlDocument();
            doc.LoadXml(Encoding.UTF8.GetString(body.ToArray()));
            return doc;
        }

        [Fact]
        public void AnAddedItemGoesToTheListenerWithItsPathAndUser()
        {
            SPListItem item = NewItem("<Field name=\"ows_GUID\" value=\"7d0c0b43-5a3c-4e5b-9f0e-2b7e1c0de001\" />");

            RaiseItemAdded(item);

            XmlElement e = (XmlElement)Receive().SelectSingleNode("/EventMode/Event[@operationType='ItemAdded']");
            Assert.Equal(@"DOMAIN\user1", e.GetAttribute("UserLoginName"));
            Assert.Equal("User One", e.GetAttribute("UserDisplayName"));
            Assert.Equal("False", e.GetAttribute("isHiddenList"));
            Assert.Equal(new[] { "1 2 http://sp1/", "2 100 http://sp1/sites/a", "3 200 .", "4 300 Tasks", "5 510 t1" },
                e.SelectNodes("Item").Cast<XmlElement>().Select(i => i.GetAttribute("level") + " " + i.GetAttribute("type") + " " + i.GetAttribute("displayName")));
            XmlElement node = (XmlElement)e.SelectSingleNode("Item[@level='5']");
            Assert.Equal("7d0c0b43-5a3c-4e5b-9f0e-2b7e1c0de001", node.GetAttribute("tpGuid"));
            Assert.Equal(item.UniqueId.ToString(), node.GetAttribute("guid"));
        }

        [Fact]
        public void AnItemWhoseGuidOnlyTheContentDatabaseHoldsIsLoggedAndNotSent()
        {
            // Without ows_GUID the receiver asks the content database (SQL Server: none here).
            RaiseItemAdded(NewItem(""));
            RaiseItemAdded(NewItem("<Field name=\"ows_GUID\" value=\"7d0c0b43-5a3c-4e5b-9f0e-2b7e1c0de002\" />"));

            XmlElement e = (XmlElement)Receive().SelectSingleNode("/EventMode/Event");
            Assert.Equal("7d0c0b43-5a3c-4e5b-9f0e-2b7e1c0de002", ((XmlElement)e.SelectSingleNode("Item[@level='5']")).GetAttribute("tpGuid"));
            string logs = string.Concat(Directory.GetFiles(Path.Combine(Root, "Logs", "EventHandlerLogs")).Select(File.ReadAllText));
            Assert.Contains("ItemAdded event error", logs);
        }
    
        [Fact]
        public void AnAddedColumnGoesToTheListenerWithItsList()
        {
            SPList list = NewItem("").ParentList;

            new AveListEventReceiver().FieldAdded(new SPListEventProperties
            {
                EventType = SPEventReceiverType.FieldAdded, Web = list.ParentWeb, List = list, ListId = list.ID,
                Field = list.Fields.First(), FieldName = "DueDate", UserLoginName = @"DOMAIN\user1", UserDisplayName = "User One"
            });

            XmlElement e = (XmlElement)Receive().SelectSingleNode("/EventMode/Event");
            Assert.Equal("FieldAdded", e.GetAttribute("operationType"));
            Assert.Equal("GenericList", e.GetAttribute("listBaseType"));
            Assert.Equal("4 300 Tasks", e.SelectNodes("Item").Cast<XmlElement>().Select(i => i.GetAttribute("level") + " " + i.GetAttribute("type") + " " + i.GetAttribute("displayName")).Last());
        }

        [Fact]
        public void AMovedWebGoesToTheListenerWithItsNewUrl()
        {
            SPWeb web = new SPSite(NewItem("").ParentList.ParentWeb.Url).OpenWeb("sub");

            new AveWebEventReceiver().WebMoved(new SPWebEventProperties
            {
                EventType = SPEventReceiverType.WebMoved, Web = web, WebId = web.ID, SiteId = web.Site.ID, FullUrl = web.Url,
                ServerRelativeUrl = "/sites/a/sub", NewServerRelativeUrl = "/sites/a/moved", UserLoginName = @"DOMAIN\user1", UserDisplayName = "User One"
            });

            XmlElement e = (XmlElement)Receive().SelectSingleNode("/EventMode/Event[@operationType='WebMoved']/Item[@level='3']");
            Assert.Equal("/sites/a/moved", e.GetAttribute("NewServerRelativeUrl"));
            Assert.Equal(web.ID.ToString(), e.GetAttribute("WebId"));
        }

        [Fact]
        public void ADeletedWebGoesToTheListenerFromItsEventProperties()
        {
            // SharePoint raises WebDeleted once the web is gone, so the properties hold no web.
            SPWeb web = new SPSite(NewItem("").ParentList.ParentWeb.Url).OpenWeb("sub");

            new AveWebEventReceiver().WebDeleted(new SPWebEventProperties
            {
                EventType = SPEventReceiverType.WebDeleted, WebId = web.ID, SiteId = web.Site.ID, FullUrl = web.Url,
                ServerRelativeUrl = "/sites/a/sub", UserLoginName = @"DOMAIN\user1", UserDisplayName = "User One"
            });

            XmlElement e = (XmlElement)Receive().SelectSingleNode("/EventMode/Event[@operationType='WebDeleted']/Item[@level='3']");
            Assert.Equal("/sites/a/sub", e.GetAttribute("ServerRelativeUrl"));
            Assert.Equal(web.ID.ToString(), e.GetAttribute("WebId"));
        }
    
        [Fact]
        public void ADeletedItemGoesToTheListenerAsItsDeletingEventSawIt()
        {
            // SharePoint raises ItemDeleting while the item stands and ItemDeleted once it is gone.
            SPListItem item = NewItem("<Field name=\"ows_GUID\" value=\"7d0c0b43-5a3c-4e5b-9f0e-2b7e1c0de003\" />");
            AveItemEventReceiver receiver = new AveItemEventReceiver();
            receiver.ItemDeleting(Properties(SPEventReceiverType.ItemDeleting, item));
            SPItemEventProperties deleted = Properties(SPEventReceiverType.ItemDeleted, item);
            deleted.ListItem = null;

            receiver.ItemDeleted(deleted);

            XmlElement e = (XmlElement)Receive().SelectSingleNode("/EventMode/Event[@operationType='ItemDeleted']/Item[@level='5']");
            Assert.Equal("510", e.GetAttribute("type"));
            Assert.Equal("7d0c0b43-5a3c-4e5b-9f0e-2b7e1c0de003", e.GetAttribute("displayName"));
            Assert.Equal(item.UniqueId.ToString(), e.GetAttribute("guid"));
        }

        [Fact]
        public void ABacklogGoesToTheListenerFromItsOldestMessage()
        {
            // 1200 queued at once: the sender takes 128 a packet, one packet every 3 seconds.
            Assert.NotNull(MessageControl.Instance);
            MessageControl.MsgQueue = new LinkedList<string>(Enumerable.Range(0, 1200).Select(i => "<Event n=\"" + i + "\" />"));
            while (MessageControl.MsgQueue.Count > 1200 - 128)
                Thread.Sleep(10);
            // The first packet is taken; the rest would need half a minute to go out.
            lock (MessageControl.MsgQueue)
                MessageControl.MsgQueue.Clear();

            Assert.Equal(Enumerable.Range(0, 128).Select(i => i.ToString()),
                Receive().SelectNodes("/EventMode/Event").Cast<XmlElement>().Select(e => e.GetAttribute("n")));
        }
    }
}

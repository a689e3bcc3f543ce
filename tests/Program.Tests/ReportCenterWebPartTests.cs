using System;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Reflection;
using System.Security.Principal;
using System.Threading.Tasks;
using System.Web;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using Microsoft.SharePoint;
using Microsoft.Win32;
using Ralmeno.Common;
using Xunit;

namespace Program.Tests
{
    /// <summary>
    /// The report center's and the other SharePoint-hosted parts' web parts, controls, pages and receivers,
    /// driven through the host's steps on a stand-in farm of two site collections: the page and the
    /// request are made, the control is created and added, Init, Load and PreRender run, and it renders
    /// with System.Web's HtmlTextWriter. What they ask the manager goes to a stand-in on 127.0.0.1 (the
    /// agent's VaultServer in VCEnv.cfg).
    /// </summary>
    [Collection("Windows Forms")]
    public class ReportCenterWebPartTests
    {
        // The agent's root is read once per process by the report center's messages, so every test uses this one.
        static readonly string Root = Path.Combine(Path.GetTempPath(), "webparts-" + Guid.NewGuid().ToString("N"));

        static SPWeb NewFarm(int managerPort)
        {
            Directory.CreateDirectory(Path.Combine(Root, "data"));
            File.WriteAllText(Path.Combine(Root, "farm.xml"), "<Farm name=\"Farm1\"><WebApplication name=\"SP\" url=\"http://sp1/\" applicationPoolUser=\"CORP\\pool\">"
                + "<IisSettings zone=\"Default\" /><ContentDatabase name=\"WSS_Content\" server=\"127.0.0.1\">"
                + "<Site url=\"http://sp1/sites/a\"><User id=\"1\" login=\"CORP\\admin\" name=\"Admin\" siteAdmin=\"true\" /><User id=\"2\" login=\"CORP\\jdoe\" name=\"John Doe\" />"
                + "<Group id=\"5\" name=\"Members\" members=\"2\" />"
                + "<Web title=\"Top\"><List title=\"Videos\"><Field title=\"Rating\" internalName=\"Rating\" type=\"Text\" /><Item ID=\"1\"><Field name=\"Title\" value=\"clip\" /><Field name=\"V3Rating\" value=\"3.5\" /></Item></List>"
                + "<Web name=\"sub\" title=\"Sub\" /></Web></Site>"
                + "<Site url=\"http://sp1/sites/b\"><User id=\"1\" login=\"CORP\\admin\" siteAdmin=\"true\" /><Web title=\"Second\" /></Site>"
                + "</ContentDatabase></WebApplication></Farm>");
            File.WriteAllText(Path.Combine(Root, "data", "VCEnv.cfg"), "<VaultClient agentName=\"agent1\" agentAddress=\"agent1.local\" port=\"14001\" agentType=\"0\" FarmName=\"Farm1\">"
                + "<VaultServer host=\"127.0.0.1\" port=\"" + managerPort + "\" /></VaultClient>");
            Registry.LocalMachine.CreateSubKey(@"SYSTEM\CurrentControlSet\Services\DocAve Communication Service")
                .SetValue("ImagePath", Root + "\\bin\\Agent.exe");
            SPStandIn.Load(Path.Combine(Root, "farm.xml"));
            return new SPSite("http://sp1/sites/a").OpenWeb();
        }

        /// <summary>
        /// The host's part for one request to the web's page: the request (signed in as the user) and its
        /// SharePoint context, a page with a head, the control added to it, then Init, Load, PreRender and
        /// Render of the page as ASP.NET runs them.
        /// </summary>
        static string Render(Control control, SPWeb web, string user = "CORP\\admin")
        {
            // System.Web reads its configuration through the hosting environment once a request is
            // current; ASP.NET has one, this host has none: the page reads its configuration before
            // the request, as ASP.NET makes it at its start.
            Page page = new Page();
            HttpContext.Current = null;
            StringWriter output = new StringWriter();
            HttpContext http = new HttpContext(new HttpRequest("default.aspx", web.Url + "/default.aspx", ""), new HttpResponse(output));
            http.User = new GenericPrincipal(new GenericIdentity(user), new string[0]);
            HttpContext.Current = http;
            SPContext.GetContext(http, 0, Guid.Empty, web);
            typeof(Page).GetMethod("SetContext", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(page, new object[] { http });
            page.Controls.Add(new HtmlHead());
            page.Controls.Add(control);
            Step(page, "InitRecursive", (Control)null);
            Step(page, "LoadRecursive");
            Step(page, "PreRenderRecursiveInternal");
            StringWriter html = new StringWriter();
            if (control is Microsoft.SharePoint.WebPartPages.WebPart || !(control is System.Web.UI.WebControls.WebParts.WebPart))
                control.RenderControl(new HtmlTextWriter(html));
            else
                // Mono's System.Web cannot draw a WebPart's own frame (its Direction is unimplemented):
                // the zone's chrome draws the part's contents.
                typeof(System.Web.UI.WebControls.WebControl).GetMethod("RenderContents", BindingFlags.Instance | BindingFlags.NonPublic)
                    .Invoke(control, new object[] { new HtmlTextWriter(html) });
            http.Response.Flush();
            return output + html.ToString();
        }

        static void Step(Control control, string name, params object[] args)
        {
            typeof(Control).GetMethod(name, BindingFlags.Instance | BindingFlags.NonPublic).Invoke(control, args);
        }

        /// <summary>
        /// A manager stand-in on 127.0.0.1: answers each connection's one message with the next answer,
        /// and gives back what it was sent.
        /// </summary>
        static Task<string[]> Manager(TcpListener listener, params string[] answers)
        {
            return Task.Run(() =>
            {
                string[] received = new string[answers.Length];
                for (int i = 0; i < answers.Length; i++)
                {
                    AveNetwork connection = AveNetwork.WrapExistConnection(listener.AcceptSocket());
                    received[i] = connection.ReceiveMessage();
                    connection.SendMessage(answers[i]);
                    connection.Shutdown();
                }
                return received;
            });
        }

        static int ClosedPort()
        {
            TcpListener closed = new TcpListener(IPAddress.Loopback, 0);
            closed.Start();
            int port = ((IPEndPoint)closed.LocalEndpoint).Port;
            closed.Stop();
            return port;
        }

        /// <summary>The client's callback: RaiseCallbackEvent with the script's argument, then GetCallbackResult.</summary>
        static string Callback(ICallbackEventHandler control, string argument)
        {
            control.RaiseCallbackEvent(argument);
            return control.GetCallbackResult();
        }

        const string LoadProfiles = "{'name':'GetCallBackMessage','args':[\"<Request requestType='S_T_LoadProfiles' sessionID='s1' rcType='1' />\"]}";

        [Fact]
        public void StorageTrendChartRendersItsChartAndAsksTheManagerForTheSignedInUsersProfiles()
        {
            TcpListener listener = new TcpListener(IPAddress.Loopback, 0);
            listener.Start();
            int port = ((IPEndPoint)listener.LocalEndpoint).Port;
            SPWeb web = NewFarm(port);
            ElsaRio.StorageTrendChart chart = new ElsaRio.StorageTrendChart();

            string html = Render(chart, web, "CORP\\jdoe");
            Task<string[]> manager = Manager(listener,
                "<Response><Server host=\"127.0.0.1\" dataPort=\"" + port + "\" webPartMode=\"Security_Trimming\" /></Response>",
                "<Response><WebPartResponse><List><Dto><Value name=\"name\" value=\"Weekly\" /><Value name=\"id\" value=\"7\" /></Dto></List></WebPartResponse></Response>");
            string result = Callback(chart, LoadProfiles);
            listener.Stop();

            Assert.Contains("<span id=\"S_T_SecondSelect\" >Site Collection</span>", html);
            Assert.Contains("S_T_C_Main_Init(\"" + chart.UniqueID + "\")", html);
            Assert.Contains("<WebPartRequest type=\"11\"", manager.Result[0]);
            Assert.Contains("name=\"url\" value=\"http://sp1/sites/a\"", manager.Result[1]);
            Assert.Contains("name=\"user\" value=\"CORP\\jdoe\"", manager.Result[1]);
            Assert.Contains("name=\"group\" value=\"Members\"", manager.Result[1]);
            Assert.Contains("\"ProfileData\":[{\"ProfileId\":\"7\",\"ProfileName\":\"Weekly\"", result);
        }

        [Fact]
        public void StorageTrendChartWithoutAManagerAnswersWithNoProfiles()
        {
            SPWeb web = NewFarm(ClosedPort());
            ElsaRio.StorageTrendChart chart = new ElsaRio.StorageTrendChart();
            Render(chart, web);

            string result = Callback(chart, LoadProfiles);

            Assert.Contains("\"DataType\":\"AllProfiles\",\"TableDetail\":null,\"TotalCount\":0,\"ProfileData\":null", result);
        }
    
        [Fact]
        public void WebPartCommonAsksTheManagerForTheSitesMediaServer()
        {
            TcpListener listener = new TcpListener(IPAddress.Loopback, 0);
            listener.Start();
            NewFarm(((IPEndPoint)listener.LocalEndpoint).Port);
            Task<string[]> manager = Manager(listener,
                "<Response><MediaServerInfo host=\"media1\" dataPort=\"12001\" controlPort=\"12000\"><Drive name=\"D:\" /></MediaServerInfo></Response>");

            WebPartCommon.ProcessMessage message = new WebPartCommon.ProcessMessage(new WebPartCommon.EvtaBex(typeof(ReportCenterWebPartTests), "ElsaRio"));
            message.GetMediaInfo(message.mFarmName, "http://sp1/sites/a");
            listener.Stop();

            Assert.Equal("<Request type=\"100\"><WebPartRequest type=\"1\"><SiteMapMessage farmName='Farm1' planType=\"108\" site=\"http://sp1/sites/a\"/></WebPartRequest></Request>", manager.Result[0]);
            Assert.Equal("media1", message.mMediaHostName);
            Assert.Equal(12000, message.mMediaControlport);
            Assert.Equal(12001, message.mMediaDataPort);
            Assert.Equal("<Drive name=\"D:\" />", message.mLogicalDriveInfo);
        }

        [Fact]
        public void WebPartCommonWithoutAManagerFailsToConnect()
        {
            NewFarm(ClosedPort());
            WebPartCommon.ProcessMessage message = new WebPartCommon.ProcessMessage(new WebPartCommon.EvtaBex(typeof(ReportCenterWebPartTests), "ElsaRio"));

            Assert.ThrowsAny<Exception>(() => message.GetMediaInfo(message.mFarmName, "http://sp1/sites/a"));
            Assert.Equal("", message.mMediaHostName);
        }

        /// <summary>The host's activation of the site creation tracer's feature on a web, by the signed-in user.</summary>
        static void Activate(SPFeatureCollection features, string user)
        {
            HttpContext.Current = new HttpContext(new HttpRequest("", "http://sp1/sites/a/_layouts/ManageFeatures.aspx", ""), new HttpResponse(new StringWriter()));
            HttpContext.Current.User = new GenericPrincipal(new GenericIdentity(user), new string[0]);
            SPFeatureReceiver receiver = (SPFeatureReceiver)Activator.CreateInstance(typeof(ElsaRio.StorageTrendChart).Assembly.GetType("MiveBex.SiteCreationTracer"), true);
            receiver.FeatureActivated(new SPFeatureReceiverProperties { Feature = features.Add(Guid.NewGuid(), false) });
        }
    
        [Fact]
        public void SiteCreationTracerWritesTheNewSubsiteAndItsCreatorToTheAuditLog()
        {
            SPWeb sub = NewFarm(ClosedPort()).Webs["sub"];

            Activate(sub.Features, "CORP\\jdoe");

            SPAuditEntry entry = Assert.Single(new SPSite("http://sp1/sites/a").Audit.GetEntries());
            Assert.Equal("RalmeNo Site Creation Tracer", entry.SourceName);
            Assert.StartsWith("<EventData userDisplayName=\"John Doe\" userLoginName=\"CORP\\jdoe\" action=\"Site is created.\" actionTime=", entry.EventData);
            Assert.EndsWith("siteUrl=\"http://sp1/sites/a/sub\" />", entry.EventData);
        }

        [Fact]
        public void SiteCreationTracerOnASiteScopedFeatureWritesNothing()
        {
            NewFarm(ClosedPort());
            SPSite site = new SPSite("http://sp1/sites/a");

            Activate(site.Features, "CORP\\jdoe");

            Assert.Empty(site.Audit.GetEntries());
        }
    
        const string CompletedBackupsOfAWeek = "ralmenocompletedjob;1;w;backup;allplans";

        [Fact]
        public void JobDashboardRendersAndListsTheFarmsSiteCollections()
        {
            SPWeb web = NewFarm(ClosedPort());
            WelsaLix.CustomWebPart2 dashboard = new WelsaLix.CustomWebPart2();

            string html = Render(dashboard, web);
            string sites = Callback(dashboard, "GetSitesUrl");

            Assert.Contains("<div class=\"DashboardMain\">", html);
            Assert.Equal("<select id=\"Ralmeno_all_plans_select\" name=\"Ralmeno_all_plans_select\"><option value=\"0\">http://sp1/sites/a</option>"
                + "<option value=\"1\">http://sp1/sites/b</option></select>", sites);
        }

        [Fact]
        public void JobDashboardAsksTheManagerForTheWeeksCompletedBackups()
        {
            TcpListener listener = new TcpListener(IPAddress.Loopback, 0);
            listener.Start();
            SPWeb web = NewFarm(((IPEndPoint)listener.LocalEndpoint).Port);
            WelsaLix.CustomWebPart2 dashboard = new WelsaLix.CustomWebPart2();
            Render(dashboard, web);
            Task<string[]> manager = Manager(listener, "<Response><DashBoard completedNum=\"4\" completeWithErrorNum=\"1\" failedNum=\"2\" /></Response>");

            string counts = Callback(dashboard, CompletedBackupsOfAWeek);
            listener.Stop();

            Assert.Equal("<Request type=\"182\" ><DashBoard nextTime=\"-604800000\" descrition=\"backup\" selectAll=\"true\" siteName=\"\" jobType=\"33\" select=\"false\" finished=\"true\"></DashBoard></Request>", manager.Result[0]);
            Assert.Equal("4,1,0,2", counts);
        }

        [Fact]
        public void JobDashboardWithoutAManagerHasNoCounts()
        {
            SPWeb web = NewFarm(ClosedPort());
            WelsaLix.CustomWebPart2 dashboard = new WelsaLix.CustomWebPart2();
            Render(dashboard, web);

            Assert.Null(Callback(dashboard, CompletedBackupsOfAWeek));
        }
    }
}

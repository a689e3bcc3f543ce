using System;
using System.Diagnostics;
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

        const string VideosId = "5e0c6a55-2d1e-4b47-9c1e-3a8e1c0f4b10";
        const string MediaId = "7d1e2f3a-4b5c-4d6e-8f70-8192a3b4c5d6";

        static SPWeb NewFarm(int managerPort, string groupName = "Members")
        {
            Directory.CreateDirectory(Path.Combine(Root, "data"));
            File.WriteAllText(Path.Combine(Root, "farm.xml"), "<Farm name=\"Farm1\"><WebApplication name=\"SP\" url=\"http://sp1/\" applicationPoolUser=\"CORP\\pool\">"
                + "<IisSettings zone=\"Default\" /><ContentDatabase name=\"WSS_Content\" server=\"127.0.0.1\">"
                + "<Site url=\"http://sp1/sites/a\"><User id=\"1\" login=\"CORP\\admin\" name=\"Admin\" siteAdmin=\"true\" /><User id=\"2\" login=\"CORP\\jdoe\" name=\"John Doe\" />"
                + "<Group id=\"5\" name=\"" + groupName + "\" members=\"2\" />"
                + "<Web title=\"Top\"><List title=\"Videos\" id=\"" + VideosId + "\"><Item ID=\"1\"><Field name=\"Title\" value=\"clip\" /><Field name=\"V3Rating\" value=\"3.5\" /><Field name=\"DesSnapshot\" value=\"A_B|1|3\" /></Item><Item ID=\"2\"><Field name=\"Title\" value=\"clip without snapshot\" /></Item></List>"
                + "<List title=\"Media\" id=\"" + MediaId + "\" baseType=\"DocumentLibrary\"><RootFolder><Property name=\"AVEPLAYERSIZE\" value=\"&lt;size height='360' width='640' /&gt;\" /></RootFolder>"
                + "<ContentType name=\"Video\" id=\"0x010100AA\" /><Item ID=\"1\"><Field name=\"FileLeafRef\" value=\"clip.wmv\" /><Field name=\"Player\" value=\"Windows Media Player\" /></Item>"
                + "<Item ID=\"3\"><Field name=\"FileLeafRef\" value=\"clip.flv\" /><Field name=\"Player\" value=\"Flash Player\" /></Item>"
                + "</List>"
                + "<Web name=\"sub\" title=\"Sub\" /></Web></Site>"
                + "<Site url=\"http://sp1/sites/b\"><User id=\"1\" login=\"CORP\\admin\" siteAdmin=\"true\" /><Web title=\"Second\" language=\"1041\"><Web name=\"reports\" title=\"Reports\" language=\"1041\" /></Web></Site>"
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
        /// Render of the page as ASP.NET runs them; a web server's request (a form posted) in place of the plain one.
        /// </summary>
        static string Render(Control control, SPWeb web, string user = "CORP\\admin", SPListItem item = null, HttpWorkerRequest request = null)
        {
            // System.Web reads its configuration through the hosting environment once a request is
            // current; ASP.NET has one, this host has none: the page reads its configuration before
            // the request, as ASP.NET makes it at its start.
            Page page = new Page();
            HttpContext.Current = null;
            StringWriter output = new StringWriter();
            HttpContext http = request != null ? new HttpContext(request)
                : new HttpContext(new HttpRequest("default.aspx", web.Url + "/default.aspx", ""), new HttpResponse(output));
            http.User = new GenericPrincipal(new GenericIdentity(user), new string[0]);
            HttpContext.Current = http;
            SPContext.Current = new SPContext(web, item == null ? null : item.ParentList, item);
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
        public void StorageTrendChartSendsTheManagerAGroupNameWithAnAmpersandAsWellFormedXml()
        {
            TcpListener listener = new TcpListener(IPAddress.Loopback, 0);
            listener.Start();
            int port = ((IPEndPoint)listener.LocalEndpoint).Port;
            ElsaRio.StorageTrendChart chart = new ElsaRio.StorageTrendChart();
            Render(chart, NewFarm(port, "Sales &amp; Marketing"), "CORP\\jdoe");
            Task<string[]> manager = Manager(listener,
                "<Response><Server host=\"127.0.0.1\" dataPort=\"" + port + "\" webPartMode=\"Security_Trimming\" /></Response>",
                "<Response><WebPartResponse><List /></WebPartResponse></Response>");
            Callback(chart, LoadProfiles);
            listener.Stop();

            System.Xml.XmlDocument sent = new System.Xml.XmlDocument();
            sent.LoadXml(manager.Result[1]);
            Assert.Equal("Sales & Marketing", sent.SelectSingleNode("//*[@name='group']/@value").Value);
        }

        [Fact]
        public void StorageTrendChartAsksTheControlServiceAgainWhenItsFirstAnswerHadNoHost()
        {
            TcpListener listener = new TcpListener(IPAddress.Loopback, 0);
            listener.Start();
            int port = ((IPEndPoint)listener.LocalEndpoint).Port;
            ElsaRio.StorageTrendChart chart = new ElsaRio.StorageTrendChart();
            Render(chart, NewFarm(port), "CORP\\jdoe");
            Task<string[]> manager = Manager(listener, "",
                "<Response><Server host=\"127.0.0.1\" dataPort=\"" + port + "\" /></Response>",
                "<Response><WebPartResponse><List><Dto><Value name=\"name\" value=\"Weekly\" /><Value name=\"id\" value=\"7\" /></Dto></List></WebPartResponse></Response>");
            string result = Callback(chart, LoadProfiles);
            listener.Stop();

            Assert.Contains("getAllScopeProfiles", manager.Result[2]);
            Assert.Contains("\"ProfileData\":[{\"ProfileId\":\"7\",\"ProfileName\":\"Weekly\"", result);
        }

        [Fact]
        public void StorageTrendChartWithoutAccessControlSendsThePieDetailsJobAndDeleteJobUnderTheirOwnNames()
        {
            TcpListener listener = new TcpListener(IPAddress.Loopback, 0);
            listener.Start();
            int port = ((IPEndPoint)listener.LocalEndpoint).Port;
            ElsaRio.StorageTrendChart chart = new ElsaRio.StorageTrendChart();
            Render(chart, NewFarm(port), "CORP\\jdoe");
            Task<string[]> manager = Manager(listener,
                "<Response><Server host=\"127.0.0.1\" dataPort=\"" + port + "\" webPartMode=\"NO_CONTROL\" /></Response>",
                "<Response><WebPartResponse><List /></WebPartResponse></Response>", "<Response />");
            Callback(chart, LoadProfiles);
            Callback(chart, "{'name':'GetCallBackMessage','args':[\"<Request requestType='S_T_LoadPieChartDetail' sessionID='s1' profileId='7' url='http://sp1/sites/a' page='1' type='1' "
                + "curSelectedNode='a' currentPage='1' pageSize='10' detailMode='0' jobId='3' deleteJobId='9' sortFieldName='size' sortType='0' />\"]}");
            listener.Stop();

            Assert.Contains("name=\"jobId\" value=\"3\"", manager.Result[2]);
            Assert.Contains("name=\"deleteJobId\" value=\"9\"", manager.Result[2]);
        }

        [Fact]
        public void StorageTrendChartWithoutAManagerAnswersWithNoProfiles()
        {
            SPWeb web = NewFarm(ServiceFixture.FreePort());
            ElsaRio.StorageTrendChart chart = new ElsaRio.StorageTrendChart();
            Render(chart, web);

            string result = Callback(chart, LoadProfiles);

            Assert.Contains("\"DataType\":\"AllProfiles\",\"TableDetail\":null,\"TotalCount\":0,\"ProfileData\":null", result);
        }
    
        // A part loaded for one user, then another user's page loaded before it renders: it still writes its own session id.
        [Theory]
        [InlineData(typeof(ElsaRio.MostActiveWebpart))]
        [InlineData(typeof(ElsaRio.PageTrafficMain))]
        [InlineData(typeof(ElsaRio.BLOBCalculatorWebpart))]
        [InlineData(typeof(ElsaRio.CheckOutDocumentsWebpart))]
        [InlineData(typeof(ElsaRio.LastAccessedTimeWebpart))]
        [InlineData(typeof(ElsaRio.SiteUsageMain))]
        [InlineData(typeof(ElsaRio.UserStorageSize))]
        [InlineData(typeof(ElsaRio.SystemSiteUsageWebpart))]
        public void ReportPartKeepsItsSessionIdWhenAnotherUsersPageLoads(Type part)
        {
            SPWeb web = NewFarm(ServiceFixture.FreePort());
            Control first = (Control)Activator.CreateInstance(part);
            string sessionId = System.Text.RegularExpressions.Regex.Match(Render(first, web), "var sessionID = '[^']+'").Value;
            // The next request's page is made, as the first, before any request is current.
            HttpContext.Current = null;
            Render((Control)Activator.CreateInstance(part), web, "CORP\\jdoe");
            HttpContext.Current = null;

            StringWriter again = new StringWriter();
            first.RenderControl(new HtmlTextWriter(again));

            Assert.NotEqual("", sessionId);
            Assert.Contains(sessionId, again.ToString());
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
            NewFarm(ServiceFixture.FreePort());
            WebPartCommon.ProcessMessage message = new WebPartCommon.ProcessMessage(new WebPartCommon.EvtaBex(typeof(ReportCenterWebPartTests), "ElsaRio"));

            Assert.ThrowsAny<Exception>(() => message.GetMediaInfo(message.mFarmName, "http://sp1/sites/a"));
            Assert.Equal("", message.mMediaHostName);
        }

        // The user-info lookup closes its connection to the agent once it has the answer.
        [Fact]
        public void WebPartCommonUserLookupClosesItsConnection()
        {
            TcpListener listener = new TcpListener(IPAddress.Loopback, 0);
            listener.Start();
            int port = ((IPEndPoint)listener.LocalEndpoint).Port;
            NewFarm(port);
            File.WriteAllText(Path.Combine(Root, "data", "VCEnv.cfg"), "<VaultClient agentName=\"127.0.0.1\" agentAddress=\"127.0.0.1\" port=\"" + port
                + "\" agentType=\"0\" FarmName=\"Farm1\"><VaultServer host=\"127.0.0.1\" port=\"" + port + "\" /></VaultClient>");
            Task<int> agent = Task.Run(() =>
            {
                Socket socket = listener.AcceptSocket();
                AveNetwork connection = AveNetwork.WrapExistConnection(socket);
                connection.ReceiveMessage();
                connection.SendMessage("<Response><UserInformation id=\"3\" domain=\"CORP\" userName=\"jdoe\" password=\"p\" /></Response>");
                socket.ReceiveTimeout = 5000;
                return socket.Receive(new byte[1]);
            });

            WebPartCommon.AgentAccountInfo info = WebPartCommon.AveGetUser.GetUserInfo("3");
            listener.Stop();

            Assert.Equal("jdoe", info.mUser);
            Assert.Equal(0, agent.Result);
        }

        // Under a culture whose short date has slashes, a logger built more than a week after the month's first log
        // folder appeared leaves today's log in place.
        [Fact]
        public void WebPartCommonLoggerKeepsTodaysLogWhenItCleansOldLogFolders()
        {
            NewFarm(ServiceFixture.FreePort());
            System.Globalization.CultureInfo culture = System.Threading.Thread.CurrentThread.CurrentCulture;
            System.Threading.Thread.CurrentThread.CurrentCulture = new System.Globalization.CultureInfo("en-US");
            string logs = Path.Combine(Root, "logs");
            string month = Path.Combine(logs, DateTime.Today.Month.ToString());
            Directory.CreateDirectory(month);
            WebPartCommon.EvtaBex log = new WebPartCommon.EvtaBex(typeof(ReportCenterWebPartTests), "ElsaRio");
            try
            {
                log.EnableLogFileLogging(true);
                log.Log(WebPartCommon.JallaZa.Info, "WebPartTest001", "today's entry");
                // Mono reads a folder's creation time from its last write, which the logger's write just moved.
                Directory.SetLastWriteTime(month, DateTime.Now.AddDays(-10));
                new WebPartCommon.EvtaBex(typeof(ReportCenterWebPartTests), "ElsaRio");
            }
            finally
            {
                log.EnableLogFileLogging(false);
                System.Threading.Thread.CurrentThread.CurrentCulture = culture;
            }

            Assert.Contains("today's entry", string.Concat(Array.ConvertAll(Directory.GetFiles(logs, "*.log", SearchOption.AllDirectories), File.ReadAllText)));
        }

        // A document straight in its list's folder (one backslash in its path) is asked of the archive server by its list and name.
        [Fact]
        public void WebPartCommonAsksTheArchiveServerForADocumentInItsListsFolder()
        {
            TcpListener listener = new TcpListener(IPAddress.Loopback, 0);
            listener.Start();
            TcpListener archive = new TcpListener(IPAddress.Loopback, 0);
            archive.Start();
            NewFarm(((IPEndPoint)listener.LocalEndpoint).Port);
            Registry.LocalMachine.CreateSubKey(@"SOFTWARE\ralmeno\DocAve5\ArchAudit").SetValue("ServPort", ((IPEndPoint)archive.LocalEndpoint).Port, RegistryValueKind.DWord);
            Manager(listener,
                "<Response><MediaServerInfo host=\"media1\" dataPort=\"12001\" controlPort=\"12000\"><LogicalDriveInfo id=\"3\" /></MediaServerInfo></Response>");
            Task<string[]> archiver = Manager(archive, "<Response />");

            WebPartCommon.ProcessMessage message = new WebPartCommon.ProcessMessage(new WebPartCommon.EvtaBex(typeof(ReportCenterWebPartTests), "ElsaRio"));
            message.DownLoadFileFromArchServ("Shared Documents\\report.docx", "http://sp1/sites/a");
            listener.Stop();
            archive.Stop();

            Assert.Contains("<StubInfo logicalDrive=\"3\"", archiver.Result[0]);
            Assert.Contains("<path>Shared Documents</path>", archiver.Result[0]);
            Assert.Contains("<path>report.docx</path>", archiver.Result[0]);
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
            SPWeb sub = NewFarm(ServiceFixture.FreePort()).Webs["sub"];

            Activate(sub.Features, "CORP\\jdoe");

            SPAuditEntry entry = Assert.Single(new SPSite("http://sp1/sites/a").Audit.GetEntries());
            Assert.Equal("RalmeNo Site Creation Tracer", entry.SourceName);
            Assert.StartsWith("<EventData userDisplayName=\"John Doe\" userLoginName=\"CORP\\jdoe\" action=\"Site is created.\" actionTime=", entry.EventData);
            Assert.EndsWith("siteUrl=\"http://sp1/sites/a/sub\" />", entry.EventData);
        }

        [Fact]
        public void SiteCreationTracerOnASiteScopedFeatureWritesNothing()
        {
            NewFarm(ServiceFixture.FreePort());
            SPSite site = new SPSite("http://sp1/sites/a");

            Activate(site.Features, "CORP\\jdoe");

            Assert.Empty(site.Audit.GetEntries());
        }
    
        const string CompletedBackupsOfAWeek = "ralmenocompletedjob;1;w;backup;allplans";

        [Fact]
        public void JobDashboardRendersAndListsTheFarmsSiteCollections()
        {
            SPWeb web = NewFarm(ServiceFixture.FreePort());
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
            SPWeb web = NewFarm(ServiceFixture.FreePort());
            WelsaLix.CustomWebPart2 dashboard = new WelsaLix.CustomWebPart2();
            Render(dashboard, web);

            Assert.Null(Callback(dashboard, CompletedBackupsOfAWeek));
        }

        /// <summary>The job table's callback (the bar's digit, the chart's settings, the page) against a manager that answers with the jobs.</summary>
        static string JobTable(string argument, string jobs, out string request)
        {
            TcpListener listener = new TcpListener(IPAddress.Loopback, 0);
            listener.Start();
            SPWeb web = NewFarm(((IPEndPoint)listener.LocalEndpoint).Port);
            WelsaLix.CustomWebPart2 dashboard = new WelsaLix.CustomWebPart2();
            Render(dashboard, web);
            Task<string[]> manager = Manager(listener, "<Response><DashBoard>" + jobs + "</DashBoard></Response>");

            string table = Callback(dashboard, argument);
            listener.Stop();
            request = manager.Result[0];
            return table;
        }

        [Fact]
        public void JobDashboardListsACompletedJobWhosePlanNameHoldsAnAmpersand()
        {
            string request;
            string table = JobTable("3ralmenocompletedjob;1;w;backup;allplans;1",
                "<JobInfoResultSet type=\"3\"><Job planName=\"Sales &amp; Ops\" planId=\"7\" jobId=\"J1\" backupLevel=\"Full\" planType=\"Backup\" /></JobInfoResultSet>", out request);

            Assert.Contains("<td>Sales &amp; Ops</td>", table);
            Assert.Contains("<td><input type=\"hidden\" id=\"details1_JobID\" value=\"J1\" />J1</td>", table);
        }

        [Fact]
        public void JobDashboardAsksForTheSecondPageOfASiteFilteredTable()
        {
            string request;
            JobTable("1ralmenorunningjob;1;w;backup;siteurl;http://sp1/sites/a;2", "<JobInfoResultSet type=\"1\" />", out request);

            Assert.Contains("siteName=\"http://sp1/sites/a\"", request);
            Assert.Contains("<JobInfoResultSet sizeOfPage=\"5\" beginNum=\"5\" type=\"1\" />", request);
        }
    
        /// <summary>
        /// The web server's side of a request to a handler or page: the URL (and the form posted), and the headers and
        /// bytes sent back.
        /// </summary>
        sealed class HandlerRequest : HttpWorkerRequest
        {
            private readonly string mPath;
            private readonly string mQuery;
            private readonly byte[] mForm;
            public readonly MemoryStream Body = new MemoryStream();
            public readonly System.Collections.Generic.List<string> Headers = new System.Collections.Generic.List<string>();

            public HandlerRequest(string path, string query, string form = null)
            {
                mPath = path;
                mQuery = query;
                mForm = form == null ? null : System.Text.Encoding.UTF8.GetBytes(form);
            }

            public override string GetUriPath() { return mPath; }
            public override string GetFilePath() { return mPath; }
            public override string GetQueryString() { return mQuery; }
            public override string GetRawUrl() { return mPath + "?" + mQuery; }
            public override string GetHttpVerbName() { return mForm == null ? "GET" : "POST"; }
            public override byte[] GetPreloadedEntityBody() { return mForm; }
            public override bool IsEntireEntityBodyIsPreloaded() { return true; }

            public override string GetKnownRequestHeader(int index)
            {
                if (mForm != null && index == HeaderContentType)
                    return "application/x-www-form-urlencoded";
                return mForm != null && index == HeaderContentLength ? mForm.Length.ToString() : null;
            }

            public override string GetHttpVersion() { return "HTTP/1.0"; }
            public override string GetRemoteAddress() { return "127.0.0.1"; }
            public override int GetRemotePort() { return 0; }
            public override string GetLocalAddress() { return "127.0.0.1"; }
            public override int GetLocalPort() { return 80; }
            public override string GetAppPath() { return "/"; }
            public override string GetAppPathTranslated() { return Root; }
            public override string GetFilePathTranslated() { return Path.Combine(Root, "handler"); }
            public override string MapPath(string virtualPath) { return Root + virtualPath; }
            public override void SendStatus(int statusCode, string statusDescription) { }
            public override void SendKnownResponseHeader(int index, string value) { Headers.Add(GetKnownResponseHeaderName(index) + ": " + value); }
            public override void SendUnknownResponseHeader(string name, string value) { Headers.Add(name + ": " + value); }
            public override void SendResponseFromMemory(byte[] data, int length) { Body.Write(data, 0, length); }
            public override void SendResponseFromFile(string filename, long offset, long length) { }
            public override void SendResponseFromFile(IntPtr handle, long offset, long length) { }
            public override void FlushResponse(bool finalFlush) { }
            public override void EndOfRequest() { }
        }

        /// <summary>The host's request for the snapshot handler (AveSnapshot.ashx?List=..&amp;ID=..): the bytes it wrote.</summary>
        static byte[] Snapshot(SPWeb web, int id)
        {
            return Snapshot(web, "List=" + VideosId + "&ID=" + id);
        }

        static byte[] Snapshot(SPWeb web, string query)
        {
            HandlerRequest request = new HandlerRequest("/sites/a/_layouts/AveSnapshot.ashx", query);
            HttpContext http = new HttpContext(request);
            HttpContext.Current = http;
            SPContext.Current = new SPContext(web, null);
            new AveVideoLibrary.AveSnapshot().ProcessRequest(http);
            http.Response.Flush();
            return request.Body.ToArray();
        }

        [Fact]
        public void SnapshotHandlerWritesTheItemsSnapshotWithItsBlanksRestored()
        {
            SPWeb web = NewFarm(ServiceFixture.FreePort());

            Assert.Equal(new byte[] { 0x41, 0, 0x42 }, Snapshot(web, 1));
        }

        [Fact]
        public void SnapshotHandlerWritesNothingForAnItemWithoutSnapshot()
        {
            SPWeb web = NewFarm(ServiceFixture.FreePort());

            Assert.Empty(Snapshot(web, 2));
        }

        [Fact]
        public void SnapshotHandlerWritesTheListsPlayerSize()
        {
            SPWeb web = NewFarm(ServiceFixture.FreePort());

            string script = System.Text.Encoding.UTF8.GetString(Snapshot(web, "op=playersize&List=" + MediaId));

            Assert.Contains("<script>var videoWindowHeight=360;var videoWindowWidth=640;</script>", script);
        }

        /// <summary>The rating column's control on the display form of the video's item, for the signed-in user (none: anonymous).</summary>
        static AveRatingFieldControl.AveRateWebControl RatingControl(SPWeb web, string user, out string html)
        {
            AveRatingFieldControl.AveRateWebControl control = new AveRatingFieldControl.AveRateWebControl();
            html = Render(control, web, user, web.Lists["Videos"].GetItemById(1));
            return control;
        }

        [Fact]
        public void RatingControlShowsTheVideosRatingAsStars()
        {
            string html;
            RatingControl(NewFarm(ServiceFixture.FreePort()), "CORP\\jdoe", out html);

            Assert.Contains("<img id=\"star3\" src=\"/_layouts/images/RalmeNoSPMediaConnector/starblack.png\"></div>"
                + "<div id=\"d4\" style=\"float:left;width:16px;height:16px;\" onclick=\"rate(4)\"", html);
            Assert.Contains("<img id=\"star4\" src=\"/_layouts/images/RalmeNoSPMediaConnector/starhalf.png\">", html);
            Assert.Contains("<img id=\"star5\" src=\"/_layouts/images/RalmeNoSPMediaConnector/starwhite.png\">", html);
            Assert.Contains("<script>setNewRate(3.5)</script>", html);
        }

        [Fact]
        public void RatingControlRefusesAnAnonymousRating()
        {
            string html;
            SPWeb web = NewFarm(ServiceFixture.FreePort());
            AveRatingFieldControl.AveRateWebControl control = RatingControl(web, "", out html);

            // "E" and the connector's text for it, which its resources lack.
            Assert.Equal("E", Callback(control, "4"));
            Assert.Null(web.Lists["Videos"].GetItemById(1)["RatingInfo"]);
        }

        /// <summary>
        /// The Notes link tracking page as its markup makes it: its labels and links, set through the page's
        /// properties, then the request with the link's query string and the page's Load.
        /// </summary>
        static string LinkTrackingPage(string query)
        {
            ValdeTro.ValdeTro page = new ValdeTro.ValdeTro();
            HttpContext http = new HttpContext(new HttpRequest("ValdeTro.aspx", "http://sp1/_layouts/ValdeTro.aspx", query), new HttpResponse(new StringWriter()));
            HttpContext.Current = http;
            typeof(Page).GetMethod("SetContext", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(page, new object[] { http });
            foreach (string name in new[] { "LabelNotesLinkTrack1", "LabelRecord", "LabelHereLink", "LabelHere", "LabelRecordView", "LabelDetails",
                "LabelViewInSharePoint", "LabelSharePointLink", "LabelViewInNotes", "LabelNotesLink", "LabelSubject", "LabelSubjectValue",
                "LabelCreateTime", "LabelCreateTimeValue", "LabelModifyTime", "LabelModifyTimeValue", "LabelTestSPLink" })
            {
                PropertyInfo property = typeof(ValdeTro.ValdeTro).GetProperty(name, BindingFlags.Instance | BindingFlags.NonPublic);
                Control label = (Control)Activator.CreateInstance(property.PropertyType);
                property.SetValue(page, label);
                page.Controls.Add(label);
            }
            typeof(ValdeTro.ValdeTro).GetMethod("Page_Load", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(page, new object[] { page, EventArgs.Empty });
            StringWriter html = new StringWriter();
            foreach (Control control in page.Controls)
                control.RenderControl(new HtmlTextWriter(html));
            return html.ToString();
        }

        [Fact]
        public void LinkTrackingPageShowsTheMigratedRecordsSharePointLinkAndSubject()
        {
            string subject = Convert.ToBase64String(System.Text.Encoding.Unicode.GetBytes("Budget <2011>"));

            string html = LinkTrackingPage("SharePointLink=http://sp1/sites/a/Lists/Mail/1_.000&NotesLink=notes://srv/db.nsf/1&Subject=" + HttpUtility.UrlEncode(subject));

            Assert.Contains("<span>This record has been migrated to SharePoint. Click </span>", html);
            Assert.Contains("<a href=\"http://sp1/sites/a/Lists/Mail/1_.000\">http://sp1/sites/a/Lists/Mail/1_.000</a>", html);
            Assert.Contains("<span>Budget &lt;2011&gt;</span>", html);
        }

        [Fact]
        public void LinkTrackingPageOfARecordNotMigratedPointsToNotes()
        {
            string html = LinkTrackingPage("NotesLink=notes://srv/db.nsf/1&language=1041");

            Assert.Contains("<span>このアイテムは SharePoint へ移行されませんでした。元のドキュメントを Notes 側で表示するには</span>", html);
            Assert.Contains("<a href=\"notes://srv/db.nsf/1\">", html);
        }
    
        /// <summary>
        /// A report center page (on ElsaRioPageBase) as the host runs it for the URL: SharePoint's master
        /// page with its placeholders and title literals, the request, then PreLoad and Load (wired by
        /// the page's markup); what the master's head placeholder and page title show.
        /// </summary>
        static string ReportPage(SPWeb web, string page, out string title)
        {
            RalvaVel.ElsaRioPageBase reportPage = new RalvaVel.ElsaRioPageBase();
            MasterPage master = new MasterPage();
            ContentPlaceHolderWith(master, "PlaceHolderAdditionalPageHead");
            Microsoft.SharePoint.WebControls.EncodedLiteral pageTitle = new Microsoft.SharePoint.WebControls.EncodedLiteral { ID = "StorageTrendsPageTitle" };
            ContentPlaceHolderWith(master, "PlaceHolderPageTitle", pageTitle);
            ContentPlaceHolderWith(master, "PlaceHolderPageTitleInTitleArea", new Microsoft.SharePoint.WebControls.EncodedLiteral { ID = "StorageTrendsPageTitleArea" });
            typeof(Page).GetField("masterPage", BindingFlags.Instance | BindingFlags.NonPublic).SetValue(reportPage, master);
            typeof(Page).GetField("masterPageFile", BindingFlags.Instance | BindingFlags.NonPublic).SetValue(reportPage, "~masterurl/default.master");
            HttpContext http = new HttpContext(new HttpRequest(page, web.Url + "/SitePages/" + page, ""), new HttpResponse(new StringWriter()));
            HttpContext.Current = http;
            SPContext.Current = new SPContext(web, null);
            typeof(Page).GetMethod("SetContext", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(reportPage, new object[] { http });
            foreach (string step in new[] { "Page_PreLoad", "Page_Load" })
                typeof(RalvaVel.ElsaRioPageBase).GetMethod(step, BindingFlags.Instance | BindingFlags.NonPublic).Invoke(reportPage, new object[] { reportPage, EventArgs.Empty });
            title = pageTitle.Text;
            StringWriter html = new StringWriter();
            master.FindControl("PlaceHolderAdditionalPageHead").RenderControl(new HtmlTextWriter(html));
            return html.ToString();
        }

        static void ContentPlaceHolderWith(MasterPage master, string id, params Control[] controls)
        {
            System.Web.UI.WebControls.ContentPlaceHolder holder = new System.Web.UI.WebControls.ContentPlaceHolder { ID = id };
            foreach (Control control in controls)
                holder.Controls.Add(control);
            master.Controls.Add(holder);
        }

        [Fact]
        public void ReportPageOfAJapaneseSiteShowsItsTitleTheSitesPathAndTheLicenseNotice()
        {
            NewFarm(ServiceFixture.FreePort());
            SPWeb reports = new SPSite("http://sp1/sites/b").OpenWeb("reports");
            string title;

            string head = ReportPage(reports, "StorageTrends.aspx", out title);

            Assert.Equal("Storage Trends", title);
            Assert.Contains("<div id=\"shadowDiv\" style=\"display:none;\">", head);
            Assert.Contains("<span><a class=\"ms-sitemapdirectional\" href=\"/sites/b\">Second</a></span><span> &gt; </span>"
                + "<span><a class=\"ms-sitemapdirectional\" href=\"/sites/b/reports\">Reports</a></span><span> &gt; </span>"
                + "<span><a class=\"ms-sitemapdirectional\" href=\"/sites/b/reports/SitePages/Infrastructure/Infrastructure.aspx\">Infrastructure</a></span>"
                + "<span> &gt; </span><span class=\"ms-sitemapdirectional\">Storage Trends</span>", head);
            Assert.Contains("<input id=\"FenvaDexLanguageField\" type=\"hidden\" value=\"1041\" />", head);
        }

        [Fact]
        public void ReportPageRequestedWithAQueryStringStillShowsItsTitle()
        {
            NewFarm(ServiceFixture.FreePort());
            string title;

            ReportPage(new SPSite("http://sp1/sites/b").OpenWeb("reports"), "StorageTrends.aspx?Source=/sites/b/reports", out title);

            Assert.Equal("Storage Trends", title);
        }

        [Fact]
        public void ReportPageOfAnEnglishSiteLacksItsStrings()
        {
            // Only the Japanese strings of the pages are in the tree (FenvaDexResource_JP): an English
            // site's page adds nothing to the head and stops at its title.
            SPWeb web = NewFarm(ServiceFixture.FreePort());
            string title;

            TargetInvocationException load = Assert.Throws<TargetInvocationException>(() => ReportPage(web, "StorageTrends.aspx", out title));
            Assert.IsType<System.Resources.MissingManifestResourceException>(load.InnerException);
        }
    
        /// <summary>The video player page (AvePlayer.aspx?ID=..&amp;List=..) as the host runs its Load: what it wrote to the response.</summary>
        static string PlayerPage(SPWeb web, int id)
        {
            AveVideoLibrary.AvePlayer page = new AveVideoLibrary.AvePlayer();
            HandlerRequest request = new HandlerRequest("/sites/a/_layouts/RalmeNoSPMediaConnector/AvePlayer.aspx", "ID=" + id + "&List=" + MediaId + "&Source=View");
            HttpContext http = new HttpContext(request);
            HttpContext.Current = http;
            SPContext.Current = new SPContext(web, null);
            typeof(Page).GetMethod("SetContext", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(page, new object[] { http });
            page.Page_Load(page, EventArgs.Empty);
            http.Response.Flush();
            return System.Text.Encoding.UTF8.GetString(request.Body.ToArray());
        }

        [Fact]
        public void PlayerPagePlaysTheVideoInItsListsPlayerSize()
        {
            SPWeb web = NewFarm(ServiceFixture.FreePort());
            Guid file = web.Lists["Media"].GetItemById(1).UniqueId;

            string html = PlayerPage(web, 1);

            Assert.StartsWith(" <object id=\"avewmplayer\" height=\"360px\" width=\"640px\"", html);
            Assert.Contains("<param NAME=\"url\" VALUE=\"http://sp1/sites/a/_layouts/RalmeNoSPMediaConnector/FSDLDownload.aspx?SourceUniqueId=" + file + "&amp;Source=", html);
            Assert.Contains("&amp;FldUrl=%2fsites%2fa%2fMedia&amp;ItemId=1\">", html);
        }

        [Fact]
        public void PlayerPageGivesTheFlashPlayerTheWholeDownloadUrl()
        {
            SPWeb web = NewFarm(ServiceFixture.FreePort());

            string html = PlayerPage(web, 3);

            // The player reads its settings from one query string: the URL's own parameters come in it encoded.
            Assert.Contains("flashvars=\"vcastr_file=http%3a%2f%2fsp1%2fsites%2fa%2f_layouts%2fRalmeNoSPMediaConnector%2fFSDLDownload.aspx%3fSourceUniqueId%3d"
                + web.Lists["Media"].GetItemById(3).UniqueId + "%26Source%3d", html);
            Assert.Contains("%26FldUrl%3d%252fsites%252fa%252fMedia%26ItemId%3d3&LogoText=RalmeNo&BufferTime=3&IsAutoPlay=0\"", html);
        }

        [Fact]
        public void PlayerPageOfAnItemNotInTheListWritesNothing()
        {
            Assert.Equal("", PlayerPage(NewFarm(ServiceFixture.FreePort()), 2));
        }

        /// <summary>
        /// Site Usage's export as the page posts it (exportType=excel, dataSheetParameters=1): the manager names the data
        /// server, which answers the export options with the report server's URL at the port given; what the page sent back.
        /// </summary>
        static HandlerRequest PostExport(int reportServerPort, out string[] received)
        {
            TcpListener listener = new TcpListener(IPAddress.Loopback, 0);
            listener.Start();
            int port = ((IPEndPoint)listener.LocalEndpoint).Port;
            SPWeb web = NewFarm(port);
            // The data server is asked once a process: this one asks the manager anew.
            typeof(ElsaRio.SiteUsageMain).Assembly.GetType("ElsaRio.ReportCenterMessage").GetField("mServerInfo", BindingFlags.Static | BindingFlags.NonPublic).SetValue(null, null);
            Task<string[]> manager = Manager(listener,
                "<Response><Server host=\"127.0.0.1\" dataPort=\"" + port + "\" /></Response>",
                "<Response><ClientWebPartResponse><RemotingResult>"
                + "<RemotingDto name=\"webservicepath\" value=\"http://127.0.0.1:" + reportServerPort + "/ReportServer/ReportService2005.asmx\" />"
                + "<RemotingDto name=\"username\" value=\"reports\" /><RemotingDto name=\"password\" value=\"" + new AveCrypto().Encrypt("secret") + "\" />"
                + "<RemotingDto name=\"domain\" value=\"CORP\" /><RemotingDto name=\"rdlpath\" value=\"/Reports\" /></RemotingResult></ClientWebPartResponse></Response>");
            HandlerRequest request = new HandlerRequest("/sites/a/SitePages/SiteUsage.aspx", "", "exportType=excel&dataSheetParameters=1");

            // The SOAP client reads the configuration while the request is current, as the application's ("/") in ASP.NET.
            AppDomain.CurrentDomain.SetData(".appVPath", "/");
            try
            {
                Render(new ElsaRio.SiteUsageMain(), web, request: request);
            }
            finally
            {
                AppDomain.CurrentDomain.SetData(".appVPath", null);
            }
            received = manager.Result;
            listener.Stop();
            return request;
        }

        [Fact]
        public void SiteUsageExportSendsBackWhatTheReportServerRenderedForItsReportAndParameters()
        {
            int port = ServiceFixture.FreePort();
            Process server = Process.Start(new ProcessStartInfo("mono", "\"" + ProgramRun.StubOutput("ReportServer", "ReportServer.exe") + "\" " + port) { UseShellExecute = false, RedirectStandardOutput = true });
            try
            {
                // Until the stand-in listens.
                server.StandardOutput.ReadLine();
                string[] received;

                HandlerRequest export = PostExport(port, out received);

                Assert.Contains("className=\"com.ralmeno.zeus.report.service.impl.reportservice.AveReportingServiceImpl\" methodName=\"getSqlReportService\"", received[1]);
                Assert.Contains("Content-Disposition: attachment;filename=Site+Activity.xls", export.Headers);
                Assert.Equal("Report: /Reports/Site Activity\r\nLanguage: en-US\r\ncolumnName=Actions\r\n", System.Text.Encoding.UTF8.GetString(export.Body.ToArray()));
            }
            finally
            {
                server.Kill();
            }
        }

        [Fact]
        public void SiteUsageExportWithoutAReportServerWritesNothing()
        {
            string[] received;

            HandlerRequest export = PostExport(ServiceFixture.FreePort(), out received);

            Assert.DoesNotContain(export.Headers, header => header.StartsWith("Content-Disposition"));
            Assert.Empty(export.Body.ToArray());
        }

        [Theory]
        [InlineData(typeof(ElsaRio.SearchUsageActionWebpart))]
        [InlineData(typeof(ElsaRio.SystemUsageActionWebpart))]
        public void ActionPanelShowsNoServerCommentMarkers(Type type)
        {
            Assert.DoesNotContain("<%--", Render((Control)Activator.CreateInstance(type), NewFarm(ServiceFixture.FreePort())));
        }

        [Fact]
        public void StorageTrendsDetailClosesItsCalendarAnchor()
        {
            string html = Render(new ElsaRio.StorageTrendsDetail(), NewFarm(ServiceFixture.FreePort()));

            Assert.Contains("<div id=\"S_T_D_MyCalId\" style=\"position:absolute;z-index:2;\"></div>", html);
        }

        [Fact]
        public void SearchUsageScopeFilterListsEachRowsScopes()
        {
            var rows = new System.Collections.Generic.List<ElsaRio.SearchUsageAspectResultDto> {
                new ElsaRio.SearchUsageAspectResultDto { searchTerm = "a", searchScopes = new System.Collections.Generic.List<string> { "All Sites", "People" } },
                new ElsaRio.SearchUsageAspectResultDto { searchTerm = "b" } };

            var scopes = new ElsaRio.ReportCenterTableDataDto().SetfilterableColumns(rows)["searchScopes"];

            Assert.Equal(new[] { "All Sites, People", "" }, scopes.ConvertAll(c => c.value));
        }
    }
}

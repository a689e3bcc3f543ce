/*
 * Renders the page shell for a last-accessed-time report and relays its client scripts' XML
 * requests to a remote report service. OnInit links the stylesheets and scripts into the page
 * header, picks a ResourceManager for the current language and hooks Page_Load. Page_Load assigns
 * a new session id and, when the posted form carries an update or export field, runs that work
 * before Render writes the markup and the script variables the client code reads. HandleRequest
 * parses an XML message and dispatches on its "type" attribute. Each handler builds an XML request
 * naming a remote service method, sends it through ReportCenterMessage.GetResponseMessage, and
 * maps the XML reply into LAT_Response objects through assembleTableData and
 * assembleLastAccessedTimeData.
 */
using JalnoRia;
using ElsaRio.LanguageResources;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Resources;
using System.Web;
using System.Web.UI;
using System.Web.UI.HtmlControls;

namespace ElsaRio
{
    /// <summary>
    /// Each instance holds its own resourceMgr and sessionID, while m_Resource is static and shared
    /// by every instance in the process. Handlers reach the remote service only through
    /// ReportCenterMessage, so the instance state they use is resourceMgr and the attributes of the
    /// incoming request.
    /// </summary>
    public class LastAccessedTimeWebpart : GaldaLorWebPartBase
    {
        /// <summary>
        /// Assigned in OnInit and read by Render and GetLanguageResources, so both depend on OnInit
        /// having run first on this instance.
        /// </summary>
        private ResourceManager resourceMgr;

        /// <summary>
        /// Per instance, so each web part on each request keeps its own value. Each
        /// Page_Load replaces it, and Render writes whatever value it holds at that moment.
        /// </summary>
        private string sessionID;

        /// <summary>
        /// Static readonly, so it is evaluated once when the type is first used and keeps the
        /// language WebPartUtility.Language had at that moment. resourceMgr, by contrast, is chosen
        /// again in every OnInit. GetLanguageResources sends this value to the client as
        /// LastAccessedTimeResource.
        /// </summary>
        private static readonly Resource m_Resource = I18NHelper.GetLocalizedResource(WebPartUtility.Language);

        /// <summary>
        /// Runs in the page's Init phase, before the Load and Render phases that depend on what it
        /// sets up here.
        /// </summary>
        protected override void OnInit(EventArgs e)
        {
            // Must come before anything that reads localized strings; Render and
            // GetLanguageResources both call resourceMgr.GetString.
            resourceMgr = GetResourceManager();
            // All stylesheet and script links are joined, in the listed order, into one literal,
            // so they reach the header in exactly this sequence.
            LiteralControl registerJs = new LiteralControl(WebPartUtility.LinkCss("ReportCenterMain.css")
                    + WebPartUtility.LinkCss("infrastructure/realtimemonitor/Userstoragesize/UsageAnalyticsMain.css")
                    + WebPartUtility.LinkJavaScript("Client/scripts/RC/AveClientCore.js")
                    + WebPartUtility.LinkJavaScript("Client/scripts/RC/LAT_ClientCore.js")
                    + WebPartUtility.LinkJavaScript("Client/scripts/RC/ReportCenter/SharePointIndexStatusTable.js")
                    + WebPartUtility.LinkJavaScript("Client/scripts/RC/ReportCenter/ReportCenterPage.js")
                    + WebPartUtility.LinkJavaScript("Client/scripts/RC/ReportCenter/ReportCenterTable.js")
                    + WebPartUtility.LinkJavaScript("Client/scripts/RC/ReportCenter/ReportCenterTableCheckGroup.js")
                    + WebPartUtility.LinkJavaScript("Client/scripts/RC/ReportCenter/ReportCenterTableRowFilter.js")
                    + WebPartUtility.LinkJavaScript("Client/scripts/RC/ClientCore_DropList.js")
                    + WebPartUtility.LinkJavaScript("Client/scripts/RC/AveDragObj.js")
                    + WebPartUtility.LinkJavaScript("Client/scripts/RC/ExportGraphic.js")
                    + WebPartUtility.LinkJavaScript("Client/scripts/RC/ExportDataSheet.js")
                    + WebPartUtility.LinkCss("myCalendar/assets/calendar.css")
                    + WebPartUtility.LinkJavaScript("yahoo/yahoo-min.js")
                    + WebPartUtility.LinkJavaScript("yahoo-dom-event/yahoo-dom-event.js")
                    + WebPartUtility.LinkJavaScript("element/element-beta-min.js")
                    + WebPartUtility.LinkJavaScript("myCalendar/calendar.js")
                    + WebPartUtility.LinkCss("treeview/assets/css/commonIcon.css")
                    + WebPartUtility.LinkCss("treeview/assets/css/treeIcon.css")
                    + WebPartUtility.LinkJavaScript("treeview/treeview.js")
                    + WebPartUtility.LinkJavaScript("Widget/ReportCenterScopeTreeNode.js")
        );
            // Page.Header is only non-null when the page's head element runs at the server; the
            // literal is added there so the links land in the head rather than where the web part
            // renders.
            this.Page.Header.Controls.Add(registerJs);
            // Subscribes to the page's Load event instead of overriding the part's own OnLoad, so
            // Page_Load runs during the page's Load phase.
            this.Page.Load += new EventHandler(Page_Load);
            base.OnInit(e);
        }

        /// <summary>
        /// Language.EN_US and Language.JP each map to their own resource type. Any other language
        /// falls through to the default branch and gets the English resources, so the result is
        /// never null.
        /// </summary>
        private ResourceManager GetResourceManager()
        {
            switch (WebPartUtility.Language)
            {
                case Language.EN_US:
                    return new ResourceManager(typeof(Resource_en_us));
                case Language.JP:
                    return new ResourceManager(typeof(Resource_jp));
                default:
                    return new ResourceManager(typeof(Resource_en_us));
            }
        }

        /// <summary>
        /// The order matters: the session id is replaced first, so Render later writes the id
        /// created for this request. Then a posted update message is handled, and after that a
        /// posted export request.
        /// </summary>
        private void Page_Load(object sender, EventArgs e)
        {
            // A fresh GUID on every request, postbacks included, so no id carries over from an
            // earlier page load of this web part.
            sessionID = Guid.NewGuid().ToString();

            // The Form indexer gives null for a field that was not posted, and IsNullOrEmpty
            // treats a missing field and an empty one alike, so HandleRequest is only reached when
            // a value is present.
            if (!string.IsNullOrEmpty(Page.Request.Form[RequestConst.UPDATE_DATABASE_STRING]))
            {
                // The raw form value goes to HandleRequest, which parses it as XML. The object it
                // returns is discarded here, so only the handler's side effects take place.
                this.HandleRequest(Page.Request.Form[RequestConst.UPDATE_DATABASE_STRING]);
            }

            if (!string.IsNullOrEmpty(Page.Request.Form[RequestConst.EXPORT_TYPE_STRING]))
            {
                // The posted export type and the report constant go to ExportToDataSheet, which
                // receives Page.Response as the target it writes to.
                WebPartUtility.ExportToDataSheet(Page.Response, Page.Request.Form[RequestConst.EXPORT_TYPE_STRING], RequestConst.NORREZO_REPORT_RDL_LAST_ACCESSED_TIME);
            }
        }

        /// <summary>
        /// Writes the markup that the client scripts linked in OnInit fill in, then lets the base
        /// class render. The empty containers and button ids written here are the only link between
        /// this markup and those scripts.
        /// </summary>
        protected override void Render(HtmlTextWriter writer)
        {

            // Puts the language and this request's sessionID into page-level script variables. If
            // Page_Load never ran, sessionID is null, and C# concatenation turns null into an
            // empty string, so the page gets var sessionID = ''.
            writer.Write("<script>var languageNumber = '" + WebPartUtility.Language + "';var sessionID = '" + sessionID + "'</script>");
            // The scope-selection panel starts hidden with display:none. Its title and both button
            // labels come from resourceMgr, so they follow the language chosen in OnInit.
            writer.Write("  <div id='ControlScope' style='height:220px;display:none;margin-left:0px;margin-top:10px;'>");
            writer.Write("      <span style='color:#13ACDF;font-size:12px;font-family:Arial;font-weight:600;'>"
                + resourceMgr.GetString("com_all_profiles")
                + "</span>");
            // Empty container the scope tree is drawn into; only the id ties it to the client
            // code.
            writer.Write("      <div id='LAT_TreeDivId' style='height:180px;'></div>");
            writer.Write("      <span style='width:100%;height:28px;padding-left:500px;'>");
            // Button ids applyScopeBtu_OK and applyScopeBtu_CANCEL carry no server-side handler;
            // only the labels are set here.
            writer.Write("          <input type='button' id='applyScopeBtu_OK' value='"
                + resourceMgr.GetString("com_all_ok")
                + "' style='width:60px;'/>");
            writer.Write("          <input type='button' id='applyScopeBtu_CANCEL' value='"
                + resourceMgr.GetString("com_all_cancel")
                + "' style='width:60px;'/>");
            writer.Write("      </span>");
            writer.Write("      <hr style='height:1px;width:100%;color:#E1E1E1;'>");
            writer.Write("  </div>");

            // The report area itself: a localized heading over an empty div that receives the
            // tables.
            writer.Write("<div style=\"margin-left:11px;overflow-x:hidden;width:100%\">");
            writer.Write("    <table style=\"table-layout:fixed;\">");
            writer.Write("        <tr><td style=\"font-size:15px;color:#11aadd;font-weight:bold;font-style:italic;vertical-align:top; padding-top:7px\"><span style='margin-left:15px;'>" + resourceMgr.GetString("lat_lastAccessedTime") + ":</span></td></tr>");
            writer.Write("        <tr height=\"8px\"><td> </td></tr>");
            // LastAccessedTimeTables is empty when the page is sent; its content comes only from
            // the client scripts.
            writer.Write("        <tr><td style=\"font-size:13px;font-weight:bold\">" + "<div id=\"LastAccessedTimeTables\" style=\"height:100%;width:100%\"  align='center'></div></td></tr>");
            writer.Write("    </table>");
            writer.Write("</div>");
            // Assigning window.onload replaces any handler set earlier the same way, so with two
            // such parts on one page only the last one written runs. UniqueID tells
            // InitLanauageResource which web part instance is starting.
            writer.Write("<script language='javascript'>window.onload=function(){ InitLanauageResource('" + this.UniqueID + "'); }</script>");
            // The base output follows the markup written above instead of coming before it.
            base.Render(writer);
        }
        /// <summary>
        /// Parses arg as XML and dispatches on the root's "type" attribute. Any type not listed
        /// returns null, and both line-chart request types share GetTreeChartData. The parse call
        /// sits outside any try block, so anything it throws reaches the caller, while most
        /// handlers catch their own failures and return null.
        /// </summary>
        public object HandleRequest(string arg)
        {
            AveMessageNode req = AveMessageNode.FromXmlString(arg);
            string type = req.Attributes["type"];
            switch (type)
            {
                case "loadLanguageResources":
                    return GetLanguageResources();
                case "LastAccessedTimeScopesRequest":
                    return GetAllScopes(req);
                case "ScopeInfoRequest":
                    return GetAllScopeInfo(req);
                case "GetFilteredDataRequest":
                    return GetFilteredData(req);
                case "SortFilteredSessionListRequest":
                    return GetSortFilteredSessionList(req);
                case "GetPageDataRequest":
                    return GetPageData(req);
                case "LAT_UpdateDatabase":
                    return UpdateDatabase(req);
                case "LAT_LoadOnePageTree":
                    return GetOnePageTree(req);
                case "LAT_LoadSitesLineChartData":
                    return GetTreeChartData(req);
                case "LAT_LoadSCLineChartData":
                    return GetTreeChartData(req);
                default:
                    return null;
            }
        }

        /// <summary>
        /// Asks the remote service method storeDataForExportReport to store data for export,
        /// passing the caller's sessionID and an int argument named level with value 6. Every path
        /// returns null, so the outcome shows only in the log.
        /// </summary>
        private LAT_Response UpdateDatabase(AveMessageNode request)
        {
            try
            {
                // Message shape: Request, then ClientWebPartRequest carrying class, method and
                // session id, then Arguments with a single Argument.
                string requestMessage = new AveMessageNode(RequestConst.REQUEST).AddSubNode(new AveMessageNode(RequestConst.CLIENT_WEBPART_REQUEST).AddAttribute(RequestConst.CLASS_NAME, "com.ralmeno.zeus.report.service.impl.infrastructure.infrastructurereports.LastAccessedTimeServiceImpl").AddAttribute(RequestConst.METHOD_NAME, "storeDataForExportReport").AddAttribute(RequestConst.SESSION_ID, request.Attributes["sessionID"]).AddSubNode(new AveMessageNode("Arguments").AddSubNode(new AveMessageNode("Argument").AddAttribute("name", "level").AddAttribute("value", "6").AddAttribute("type", "int")))).ToString();
                string returnString = ReportCenterMessage.GetResponseMessage(requestMessage);

                // A non-empty reply is logged at error level. An empty or null reply returns
                // without logging.
                if (!string.IsNullOrEmpty(returnString))
                {
                    WebPartUtility.m_Log.Error("update page Traffic data to sql server database error,and norrezo return string value is null");
                    return null;
                }
                else
                {
                    return null;
                }
            }
            catch (Exception ex)
            {
                // Any exception from building, sending or checking the message is logged at error
                // level and swallowed.
                WebPartUtility.m_Log.Error(string.Format("Update Uss data to sql server database error ,with error message [{0}]", ex.ToString()));
            }
            return null;
        }

        /// <summary>
        /// Serves both line-chart request types. Builds one typed Argument with 15 rows per page,
        /// the agent id, the time range, the level, the site collection URL and the time zone. It
        /// asks getJTITableDataWP for the data and turns each child of the reply into one
        /// LAT_ResultDto.
        /// </summary>
        private LAT_Response GetTreeChartData(AveMessageNode request)
        {
            try
            {
                // Kept apart because the level decides below whether a locations list is added.
                String type = request.Attributes["level"];

                // agentId comes from ReportCenterMessage.mServerInfo, which GetLanguageResources
                // assigns. A chart request handled before that holds whatever mServerInfo held
                // earlier, and if reading AgentId throws, the catch below returns null.
                AveMessageNode argChildNodes = new AveMessageNode("Argument").AddAttribute("type", "com.ralmeno.zeus.rpc.dto.WebPartRequestOnlySiteCollection")
                                               .AddSubNode(new AveMessageNode("RemotingDto").AddAttribute("name", "numberPerPage").AddAttribute("value", "15").AddAttribute("type", "int"))
                                               .AddSubNode(new AveMessageNode("RemotingDto").AddAttribute("name", "agentId").AddAttribute("value", ReportCenterMessage.mServerInfo.AgentId).AddAttribute("type", "String"))
                                               .AddSubNode(new AveMessageNode("RemotingDto").AddAttribute("name", "startTime").AddAttribute("value", request.Attributes["startTime"]).AddAttribute("type", "String"))
                                               .AddSubNode(new AveMessageNode("RemotingDto").AddAttribute("name", "endTime").AddAttribute("value", request.Attributes["endTime"]).AddAttribute("type", "String"))
                                               .AddSubNode(new AveMessageNode("RemotingDto").AddAttribute("name", "type").AddAttribute("value", request.Attributes["level"]).AddAttribute("type", "int"))
                                               .AddSubNode(new AveMessageNode("RemotingDto").AddAttribute("name", "fullpath").AddAttribute("value", request.Attributes["scUrl"]).AddAttribute("type", "String"))
                                               .AddSubNode(new AveMessageNode("RemotingDto").AddAttribute("name", "timeZoneId").AddAttribute("value", request.Attributes["timezone"]).AddAttribute("type", "String"));

                // Only the level string "7" adds the locations list. Any other value, including a
                // missing one, sends the argument without it.
                if (type == "7")
                {
                    string locations = request.Attributes["locations"];
                    // String.Split keeps empty parts. "a,b" gives two entries, "a,,b" gives three
                    // with an empty middle one, and an empty string gives a single empty entry.
                    string[] locationsArr = locations.Split(',');
                    // Each location becomes an untyped-name String element under one
                    // java.util.List entry named locations.
                    AveMessageNode remotingDtoChildNodes = new AveMessageNode("RemotingDto").AddAttribute("name", "locations").AddAttribute("type", "java.util.List");
                    for (int i = 0; i < locationsArr.Length; i++)
                    {
                        remotingDtoChildNodes.AddSubNode(new AveMessageNode("RemotingDto").AddAttribute("type", "String").AddAttribute("value", locationsArr[i]));
                    }
                    argChildNodes.AddSubNode(remotingDtoChildNodes);
                }

                string requestMessage = new AveMessageNode("Request").AddSubNode(new AveMessageNode("ClientWebPartRequest").AddAttribute("className", "com.ralmeno.zeus.report.service.impl.infrastructure.infrastructurereports.LastAccessedTimeServiceImpl").AddAttribute("methodName", "getJTITableDataWP").AddAttribute(RequestConst.SESSION_ID, request.Attributes["sessionID"]).AddSubNode(new AveMessageNode("Arguments").AddSubNode(argChildNodes))).ToString();
                string returnString = ReportCenterMessage.GetResponseMessage(requestMessage);
                // The rows sit two levels below the reply root. A reply that lacks either level
                // makes the indexing throw, and the catch then returns null.
                AveMessageNode respnseMessage = AveMessageNode.FromXmlString(returnString).ChildNodes[0].ChildNodes[0];
                LAT_Response ret = new LAT_Response();
                ret.DataList = new List<LAT_ResultDto>();
                foreach (AveMessageNode childNode in respnseMessage.ChildNodes)
                {
                    ret.DataList.Add(assembleTableData(childNode));
                }

                // Uses the same DataType as GetAllScopeInfo, so both handlers answer with the same
                // shape of response.
                ret.DataType = "ServiceInfo";
                return ret;

            }
            catch (Exception e)
            {
                // Failures are logged at info level rather than error level, and the caller just
                // receives null.
                WebPartUtility.m_Log.Info(e.ToString());
                return null;
            }
        }

        /// <summary>
        /// Asks for one page of the tree. The requested page number is multiplied by 5 before it
        /// goes to GetCurrentWebInfo: page 0 gives 0, page 2 gives 10.
        /// </summary>
        private LAT_Response GetOnePageTree(AveMessageNode request)
        {
            LAT_Response ret = new LAT_Response();

            try
            {
                ret.DataType = "SetOnePageTree";

                // int.Parse throws on a missing or non-numeric currentPage, and here nothing turns
                // that into a null result.
                int currentPage = int.Parse(request.Attributes["currentPage"]) * 5;
                ret.WebPartCurrentInfo = ReportCenterMessage.GetCurrentWebInfo(currentPage);
                return ret;
            }
            catch (Exception)
            {
                // Rethrows unchanged, so unlike most handlers a failure here reaches the caller of
                // HandleRequest.
                throw;
            }
        }

        /// <summary>
        /// Builds the payload the client loads first. It stores fresh server info in
        /// ReportCenterMessage.mServerInfo, which GetTreeChartData later reads for agentId, and
        /// returns it together with the shared m_Resource and a dictionary of localized strings.
        /// </summary>
        private LAT_Response GetLanguageResources()
        {
            // This runs before mServerInfo is read on the lines below, so the web part mode check
            // and NorreZoReportServer both use the value fetched on this call.
            ReportCenterMessage.mServerInfo = ReportCenterMessage.GetServerPortAndName();

            LAT_Response ret = new LAT_Response();
            ret.DataType = "LanguageResourceInfo";
            ret.LastAccessedTimeResource = m_Resource;

            ret.NorreZoReportServer = ReportCenterMessage.mServerInfo;

            // Keys are the names the client looks up, and values come from resourceMgr. GetString
            // returns null for a resource name that does not exist, so a misspelled name yields a
            // null entry rather than an error. Dictionary.Add throws on a repeated key, so every
            // key must stay unique.
            ret.Resources = new Dictionary<string, string>();
            // Only in ONLY_SITE_COLLECTION mode is the first page of web info (offset 0) sent
            // along. In any other mode WebPartCurrentInfo is left unset.
            if (ReportCenterMessage.mServerInfo.WebPartMode == "ONLY_SITE_COLLECTION")
            {
                ret.WebPartCurrentInfo = ReportCenterMessage.GetCurrentWebInfo(0);
            }
            ret.Resources.Add("lastAccessedTime", resourceMgr.GetString("lat_lastAccessedTime"));
            ret.Resources.Add("siteCollection", resourceMgr.GetString("lat_siteCollection"));
            ret.Resources.Add("siteCollectionURL", resourceMgr.GetString("lat_siteCollectionURL"));
            ret.Resources.Add("title", resourceMgr.GetString("lat_title"));
            ret.Resources.Add("lastAccessedBy", resourceMgr.GetString("lat_lastAccessedBy"));
            ret.Resources.Add("sitesinSiteCollection", resourceMgr.GetString("lat_sitesinSiteCollection"));
            ret.Resources.Add("siteURL", resourceMgr.GetString("lat_siteURL"));
            ret.Resources.Add("sites", resourceMgr.GetString("CommonSitesString"));
            ret.Resources.Add("items", resourceMgr.GetString("com_all_items"));
            ret.Resources.Add("loading", resourceMgr.GetString("com_all_loading"));
            ret.Resources.Add("selectOne", resourceMgr.GetString("com_all_selectone"));
            ret.Resources.Add("selectAll", resourceMgr.GetString("com_all_selectall"));
            ret.Resources.Add("numbercannotexceed", resourceMgr.GetString("lat_numbercannotexceed"));
            ret.Resources.Add("nodataavailableforchart", resourceMgr.GetString("lat_nodataavailableforchart"));
            ret.Resources.Add("makesureAuditenabled", resourceMgr.GetString("lat_makesureAuditenabled"));
            ret.Resources.Add("selectonenode", resourceMgr.GetString("lat_selectonenode"));
            ret.Resources.Add("numbercannotexceed_end", resourceMgr.GetString("lat_numbercannotexceed_end"));
            ret.Resources.Add("ok", resourceMgr.GetString("com_all_ok"));
            ret.Resources.Add("cancel", resourceMgr.GetString("com_all_cancel"));
            ret.Resources.Add("type", resourceMgr.GetString("com_all_type"));
            ret.Resources.Add("from", resourceMgr.GetString("com_all_from"));
            ret.Resources.Add("to", resourceMgr.GetString("com_all_to"));
            ret.Resources.Add("earlyThanCurrentTime", resourceMgr.GetString("CommonTheEndTimeShouldEarlyCurrentTime"));
            ret.Resources.Add("theSpecifiedTime", resourceMgr.GetString("CommonTheSpecifiedTime"));
            ret.Resources.Add("laterThanEndTime", resourceMgr.GetString("CommonTheStartTimeShouldLaterEndTime"));
            // Month names, weekday abbreviations and the time-unit and navigation labels below
            // feed the calendar widget that OnInit links.
            ret.Resources.Add("January", resourceMgr.GetString("com_all_january"));
            ret.Resources.Add("February", resourceMgr.GetString("com_all_february"));
            ret.Resources.Add("March", resourceMgr.GetString("com_all_march"));
            ret.Resources.Add("April", resourceMgr.GetString("com_all_april"));
            ret.Resources.Add("May", resourceMgr.GetString("com_all_may"));
            ret.Resources.Add("June", resourceMgr.GetString("com_all_june"));
            ret.Resources.Add("July", resourceMgr.GetString("com_all_july"));
            ret.Resources.Add("August", resourceMgr.GetString("com_all_august"));
            ret.Resources.Add("September", resourceMgr.GetString("com_all_september"));
            ret.Resources.Add("October", resourceMgr.GetString("com_all_october"));
            ret.Resources.Add("November", resourceMgr.GetString("com_all_november"));
            ret.Resources.Add("December", resourceMgr.GetString("com_all_december"));
            ret.Resources.Add("Su", resourceMgr.GetString("com_all_su"));
            ret.Resources.Add("Mo", resourceMgr.GetString("com_all_mo"));
            ret.Resources.Add("Tu", resourceMgr.GetString("com_all_tu"));
            ret.Resources.Add("We", resourceMgr.GetString("com_all_we"));
            ret.Resources.Add("Th", resourceMgr.GetString("com_all_th"));
            ret.Resources.Add("Fr", resourceMgr.GetString("com_all_fr"));
            ret.Resources.Add("Sa", resourceMgr.GetString("com_all_sa"));
            ret.Resources.Add("showcalendar", resourceMgr.GetString("com_all_showcalendar"));
            ret.Resources.Add("Hour", resourceMgr.GetString("p_t_a_hour"));
            ret.Resources.Add("Minute", resourceMgr.GetString("com_title_minute"));
            ret.Resources.Add("Second", resourceMgr.GetString("CommonSecondString"));
            ret.Resources.Add("LastMonth", resourceMgr.GetString("com_title_lastMonth"));
            ret.Resources.Add("NextMonth", resourceMgr.GetString("com_title_nextMonth"));
            ret.Resources.Add("LastYear", resourceMgr.GetString("com_title_lastYear"));
            ret.Resources.Add("NextYear", resourceMgr.GetString("com_title_nextYear"));

            return ret;
        }
        /// <summary>
        /// Fetches the profile list from getLastAccessedTimeProfilesWP with no session id and no
        /// arguments. Each child of the reply becomes one LAT_Scopes. Unlike the other handlers, a
        /// failure does not yield null: the partly filled res is returned, so if parsing fails
        /// after three scopes the client gets those three, and if it fails before DataType is set,
        /// DataType is null.
        /// </summary>
        private LAT_Response GetAllScopes(AveMessageNode request)
        {
            LAT_Response res = new LAT_Response();
            try
            {
                string requestMessage = new AveMessageNode("Request").AddSubNode(new AveMessageNode("ClientWebPartRequest").AddAttribute("className", "com.ralmeno.zeus.report.service.impl.infrastructure.infrastructurereports.LastAccessedTimeServiceImpl").AddAttribute("methodName", "getLastAccessedTimeProfilesWP")).ToString();
                string responseMessage = ReportCenterMessage.GetResponseMessage(requestMessage);
                AveMessageNode res_node = AveMessageNode.FromXmlString(responseMessage);
                res_node = res_node.ChildNodes[0].ChildNodes[0];
                res.DataType = "AllScopes";
                res.ScopesInfo = new List<LAT_Scopes>();
                foreach (AveMessageNode childNode in res_node.ChildNodes)
                {
                    LAT_Scopes scopeInfo = new LAT_Scopes();
                    foreach (AveMessageNode scopeValue in childNode.ChildNodes)
                    {
                        // Properties are matched by their name attribute. Names other than id,
                        // name and level are ignored, and a repeated name overwrites the earlier
                        // value.
                        switch (scopeValue.Attributes["name"])
                        {
                            case "id":
                                scopeInfo.ScopeId = scopeValue.Attributes["value"];
                                break;
                            case "name":
                                scopeInfo.ScopeName = scopeValue.Attributes["value"];
                                break;
                            case "level":
                                scopeInfo.ScopeType = scopeValue.Attributes["value"];
                                break;
                        }
                    }
                    res.ScopesInfo.Add(scopeInfo);

                }
            }
            catch (Exception ex)
            {
                WebPartUtility.m_Log.Info(ex.ToString());
            }
            return res;
        }
        /// <summary>
        /// Sends the comma-separated filterUsers as a java.util.List argument named includeValue,
        /// the userData attribute as scUrl, and 15 rows per page to getFilteredData. The reply node
        /// itself, not each of its children, goes to assembleTableData, so DataList always holds
        /// exactly one entry on success.
        /// </summary>
        private LAT_Response GetFilteredData(AveMessageNode request)
        {
            try
            {

                // An empty filterUsers still yields one empty entry, so the list sent is never
                // empty.
                string[] userArr = request.Attributes["filterUsers"].Split(',');
                AveMessageNode argChildNodes = new AveMessageNode("Argument").AddAttribute("name", "includeValue").AddAttribute("type", "java.util.List");
                for (int i = 0; i < userArr.Length; i++)
                {
                    argChildNodes.AddSubNode(new AveMessageNode("RemotingDto").AddAttribute("type", "String").AddAttribute("value", userArr[i]));
                }
                string requestMessage = new AveMessageNode("Request").AddSubNode(new AveMessageNode("ClientWebPartRequest").AddAttribute("className", "com.ralmeno.zeus.report.service.impl.infrastructure.infrastructurereports.LastAccessedTimeServiceImpl").AddAttribute("methodName", "getFilteredData").AddAttribute(RequestConst.SESSION_ID, request.Attributes["sessionID"]).AddSubNode(new AveMessageNode("Arguments").AddSubNode(argChildNodes).AddSubNode(new AveMessageNode("Argument").AddAttribute("name", "scUrl").AddAttribute("value", request.Attributes["userData"]).AddAttribute("type", "String"))
                                                                                                           .AddSubNode(new AveMessageNode("Argument").AddAttribute("name", "numPerPage").AddAttribute("value", "15").AddAttribute("type", "int")))).ToString();
                string returnString = ReportCenterMessage.GetResponseMessage(requestMessage);
                AveMessageNode respnseMessage = AveMessageNode.FromXmlString(returnString).ChildNodes[0].ChildNodes[0];
                LAT_Response ret = new LAT_Response();
                ret.DataList = new List<LAT_ResultDto>();
                ret.DataList.Add(assembleTableData(respnseMessage));
                ret.DataType = "handleGetFilteredData";
                return ret;
            }
            catch (Exception e)
            {
                WebPartUtility.m_Log.Info(e.ToString());
                return null;
            }
        }
        /// <summary>
        /// Passes fieldName, the asc string unchanged as a boolean argument, userData as scUrl, the
        /// current page and 15 rows per page to sortFilteredSessionList. Each child of the reply is
        /// read directly as a row, so only onePageData of the single returned DTO is filled.
        /// </summary>
        private LAT_Response GetSortFilteredSessionList(AveMessageNode request)
        {
            try
            {
                string requestMessage = new AveMessageNode("Request").AddSubNode(new AveMessageNode("ClientWebPartRequest").AddAttribute("className", "com.ralmeno.zeus.report.service.impl.infrastructure.infrastructurereports.LastAccessedTimeServiceImpl").AddAttribute("methodName", "sortFilteredSessionList").AddAttribute(RequestConst.SESSION_ID, request.Attributes["sessionID"]).AddSubNode(new AveMessageNode("Arguments").AddSubNode(new AveMessageNode("Argument").AddAttribute("name", "fieldName").AddAttribute("value", request.Attributes["fieldName"]).AddAttribute("type", "String"))
                                                                                                                  .AddSubNode(new AveMessageNode("Argument").AddAttribute("name", "asc").AddAttribute("value", request.Attributes["asc"]).AddAttribute("type", "boolean"))
                                                                                                                  .AddSubNode(new AveMessageNode("Argument").AddAttribute("name", "scUrl").AddAttribute("value", request.Attributes["userData"]).AddAttribute("type", "String"))
                                                                                                                  .AddSubNode(new AveMessageNode("Argument").AddAttribute("name", "currentPageNumber").AddAttribute("value", request.Attributes["currentPage"]).AddAttribute("type", "int"))
                                                                                                                  .AddSubNode(new AveMessageNode("Argument").AddAttribute("name", "numPerPage").AddAttribute("value", "15").AddAttribute("type", "int")))).ToString();
                string returnString = ReportCenterMessage.GetResponseMessage(requestMessage);
                AveMessageNode respnseMessage = AveMessageNode.FromXmlString(returnString).ChildNodes[0].ChildNodes[0];
                LAT_Response ret = new LAT_Response();
                ret.DataList = new List<LAT_ResultDto>();
                LAT_ResultDto dto = new LAT_ResultDto();
                dto.onePageData = new List<LastAccessedTimeDataDto>();
                foreach (AveMessageNode childNode in respnseMessage.ChildNodes)
                {
                    dto.onePageData.Add(assembleLastAccessedTimeData(childNode));
                }
                ret.DataList.Add(dto);
                ret.DataType = "handleSortFilteredSessionList";
                return ret;
            }
            catch (Exception e)
            {
                WebPartUtility.m_Log.Info(e.ToString());
                return null;

            }
        }
        /// <summary>
        /// Same shape as the sort handler but for getPageData: it sends pageNumber, userData as
        /// scUrl and 15 rows per page, and collects the reply's children as rows of one DTO.
        /// </summary>
        private LAT_Response GetPageData(AveMessageNode request)
        {
            try
            {
                string requestMessage = new AveMessageNode("Request").AddSubNode(new AveMessageNode("ClientWebPartRequest").AddAttribute("className", "com.ralmeno.zeus.report.service.impl.infrastructure.infrastructurereports.LastAccessedTimeServiceImpl").AddAttribute("methodName", "getPageData").AddAttribute(RequestConst.SESSION_ID, request.Attributes["sessionID"]).AddSubNode(new AveMessageNode("Arguments").AddSubNode(new AveMessageNode("Argument").AddAttribute("name", "pageNumber").AddAttribute("value", request.Attributes["pageNumber"]).AddAttribute("type", "int"))
                                                                                                                  .AddSubNode(new AveMessageNode("Argument").AddAttribute("name", "scUrl").AddAttribute("value", request.Attributes["userData"]).AddAttribute("type", "String"))
                                                                                                                  .AddSubNode(new AveMessageNode("Argument").AddAttribute("name", "numPerPage").AddAttribute("value", "15").AddAttribute("type", "int")))).ToString();
                string returnString = ReportCenterMessage.GetResponseMessage(requestMessage);
                AveMessageNode respnseMessage = AveMessageNode.FromXmlString(returnString).ChildNodes[0].ChildNodes[0];
                LAT_Response ret = new LAT_Response();
                ret.DataList = new List<LAT_ResultDto>();
                LAT_ResultDto dto = new LAT_ResultDto();
                dto.onePageData = new List<LastAccessedTimeDataDto>();
                foreach (AveMessageNode childNode in respnseMessage.ChildNodes)
                {
                    dto.onePageData.Add(assembleLastAccessedTimeData(childNode));
                }
                ret.DataList.Add(dto);
                ret.DataType = "handleGetPageData";
                return ret;
            }
            catch (Exception e)
            {
                WebPartUtility.m_Log.Info(e.ToString());
                return null;

            }
        }
        /// <summary>
        /// Asks getTableDataWP for the profile's data. scopeId goes as profileId and scopeType as
        /// treeLevel, along with the time range, 15 rows per page and the time zone. Each child of
        /// the reply becomes one LAT_ResultDto.
        /// </summary>
        private LAT_Response GetAllScopeInfo(AveMessageNode request)
        {
            try
            {
                string requestMessage = new AveMessageNode("Request").AddSubNode(new AveMessageNode("ClientWebPartRequest").AddAttribute("className", "com.ralmeno.zeus.report.service.impl.infrastructure.infrastructurereports.LastAccessedTimeServiceImpl").AddAttribute("methodName", "getTableDataWP").AddAttribute(RequestConst.SESSION_ID, request.Attributes["sessionID"]).AddSubNode(new AveMessageNode("Arguments").AddSubNode(new AveMessageNode("Argument").AddAttribute("type", "com.ralmeno.zeus.rpc.dto.ReportCenterWebPartRequestDto")
                                                                                                                  .AddSubNode(new AveMessageNode("RemotingDto").AddAttribute("name", "profileId").AddAttribute("value", request.Attributes["scopeId"]).AddAttribute("type", "String")).AddSubNode(new AveMessageNode("RemotingDto").AddAttribute("name", "treeLevel").AddAttribute("value", request.Attributes["scopeType"]).AddAttribute("type", "int")).AddSubNode(new AveMessageNode("RemotingDto").AddAttribute("name", "startTime").AddAttribute("value", request.Attributes["startTime"]).AddAttribute("type", "String"))
                                                                                                                  .AddSubNode(new AveMessageNode("RemotingDto").AddAttribute("name", "endTime").AddAttribute("value", request.Attributes["endTime"]).AddAttribute("type", "String"))
                                                                                                                  .AddSubNode(new AveMessageNode("RemotingDto").AddAttribute("name", "numberPerPage").AddAttribute("value", "15").AddAttribute("type", "int"))
                                                                                                                  .AddSubNode(new AveMessageNode("RemotingDto").AddAttribute("name", "timeZoneId").AddAttribute("value", request.Attributes["timezone"]).AddAttribute("type", "String"))))).ToString();
                string returnString = ReportCenterMessage.GetResponseMessage(requestMessage);
                AveMessageNode responseMessage = AveMessageNode.FromXmlString(returnString).ChildNodes[0].ChildNodes[0];
                LAT_Response ret = new LAT_Response();
                ret.DataList = new List<LAT_ResultDto>();
                foreach (AveMessageNode reportDataDto in responseMessage.ChildNodes)
                {
                    ret.DataList.Add(assembleTableData(reportDataDto));
                }
                ret.DataType = "ServiceInfo";
                return ret;
            }
            catch (Exception e)
            {

                WebPartUtility.m_Log.Info(e.ToString());
                return null;
            }
        }
        /// <summary>
        /// Fills a LAT_ResultDto from child nodes matched by their name attribute. Unknown names
        /// are ignored, fields with no matching child keep their default, and a repeated name
        /// replaces the earlier value, including a freshly created list. The int.Parse calls throw
        /// on non-numeric values, and the calling handler's catch then returns null.
        /// </summary>
        private LAT_ResultDto assembleTableData(AveMessageNode node)
        {
            LAT_ResultDto resultDto = new LAT_ResultDto();
            foreach (AveMessageNode childNode in node.ChildNodes)
            {
                switch (childNode.Attributes["name"])
                {
                    case "siteCollectionUrl":
                        resultDto.siteCollectionUrl = childNode.Attributes["value"];
                        break;
                    case "disableAuditUrls":
                        resultDto.disableAuditUrls = childNode.Attributes["value"];
                        break;
                    case "siteCollectionData":
                        // siteCollectionData is a single row, while onePageData below is a list of
                        // rows; both are read by assembleLastAccessedTimeData.
                        resultDto.siteCollectionData = assembleLastAccessedTimeData(childNode);
                        break;
                    case "onePageData":
                        resultDto.onePageData = new List<LastAccessedTimeDataDto>();
                        foreach (AveMessageNode dataNode in childNode.ChildNodes)
                        {
                            resultDto.onePageData.Add(assembleLastAccessedTimeData(dataNode));
                        }
                        break;
                    case "filterUsers":
                        resultDto.filterUsers = new List<string>();
                        foreach (AveMessageNode childNodeChildNode in childNode.ChildNodes)
                        {
                            // Only the value attribute of each child is kept, in reply order.
                            resultDto.filterUsers.Add(childNodeChildNode.Attributes["value"]);
                        }
                        break;
                    case "totalPageNumber":
                        resultDto.totalPageNumber = int.Parse(childNode.Attributes["value"]);
                        break;
                    case "siteDatas":
                        // siteDatas holds a nested table whose totalPageNumber, onePageData and
                        // filterableColumns are matched by name in the same way as the outer
                        // fields.
                        ReportCenterTableDto siteDatasTableDtoValue = new ReportCenterTableDto();
                        foreach (AveMessageNode siteDatasTableDto in childNode.ChildNodes)
                        {
                            switch (siteDatasTableDto.Attributes["name"])
                            {
                                case "totalPageNumber":
                                    siteDatasTableDtoValue.totalPageNumber = int.Parse(siteDatasTableDto.Attributes["value"]);
                                    break;
                                case "onePageData":
                                    siteDatasTableDtoValue.onePageData = new List<LastAccessedTimeDataDto>();
                                    foreach (AveMessageNode siteDatasTableDtoChildNode in siteDatasTableDto.ChildNodes)
                                    {
                                        siteDatasTableDtoValue.onePageData.Add(assembleLastAccessedTimeData(siteDatasTableDtoChildNode));
                                    }
                                    break;
                                case "filterableColumns":
                                    // Whatever the reply holds for filterableColumns, the field
                                    // ends up null.
                                    siteDatasTableDtoValue.filterableColumns = null;
                                    break;

                            }
                        }
                        resultDto.siteDatas = siteDatasTableDtoValue;
                        break;
                }
            }
            return resultDto;
        }

        /// <summary>
        /// Copies five string properties of one row, matched by name, without parsing them, so no
        /// value can make this throw. Absent properties keep their default, and unknown names are
        /// ignored.
        /// </summary>
        private LastAccessedTimeDataDto assembleLastAccessedTimeData(AveMessageNode node)
        {
            LastAccessedTimeDataDto dto = new LastAccessedTimeDataDto();
            foreach (AveMessageNode lastviewChildNode in node.ChildNodes)
            {
                switch (lastviewChildNode.Attributes["name"])
                {
                    case "accessedLevel":
                        dto.accessedLevel = lastviewChildNode.Attributes["value"];
                        break;
                    case "accessedTime":
                        dto.accessedTime = lastviewChildNode.Attributes["value"];
                        break;
                    case "accessedUser":
                        dto.accessedUser = lastviewChildNode.Attributes["value"];
                        break;
                    case "title":
                        dto.title = lastviewChildNode.Attributes["value"];
                        break;
                    case "url":
                        dto.url = lastviewChildNode.Attributes["value"];
                        break;
                }
            }
            return dto;
        }
    }
}

/*
 * Renders a page-traffic report web part and answers its posted requests. OnInit adds stylesheet
 * and script links to the page header, picks a resource manager from the site language, and hooks
 * Page_Load. Page_Load creates a new GUID session id, then runs whichever posted actions are
 * present: an XML message for GetCallBackMessage, an export type for the data-sheet export, or
 * both. GetCallBackMessage reads the message's requestType and passes it to one of five handlers.
 * Most handlers send an XML request through ReportCenterMessage.GetResponseMessage, and some turn
 * the reply into a P_TResponse with WebPartMsgControler. RenderContents writes the markup, the
 * global script variables and an onload hook.
 */
using System;
using System.Data;
using System.Resources;
using System.Collections.Generic;
using System.Web.UI;
using System.Web.UI.WebControls;
using ElsaRio.LanguageResources;

namespace ElsaRio
{
    /// <summary>
    /// Runs at three points in the ASP.NET page lifecycle, in this order: OnInit, then Page_Load
    /// (hooked in OnInit), then RenderContents.
    /// </summary>
    public class PageTrafficMain : JalnoRia.GaldaLorWebPartBase
    {
        /// <summary>
        /// Holds every link and script tag as one literal string. It is built once in OnInit and
        /// placed in the page head.
        /// </summary>
        private LiteralControl mJsAndCssFiles;
        /// <summary>
        /// Stays null until OnInit sets it. GetAllResources and RenderContents both read it, so it
        /// must be set before either runs.
        /// </summary>
        private ResourceManager resourceMgr;
        /// <summary>
        /// Held per instance, so each page request has its own value; Page_Load sets it, and
        /// RenderContents writes it into the client script.
        /// </summary>
        private string sessionID;

        /// <summary>
        /// Runs before Page.Load, so the handler added here still fires during the same request.
        /// </summary>
        protected override void OnInit(System.EventArgs e)
        {
            // Calls the base class first so its setup is done before this part touches the page.
            base.OnInit(e);
            this.Page.Load += Page_Load;
            // Set here because Page_Load can reach GetAllResources, which needs the resource
            // manager.
            resourceMgr = GetResourceManager();
            // Tags are joined in the order written. Browsers run script tags in document order, so
            // a file that uses another must come after it. Keep the current order when adding
            // entries.
            mJsAndCssFiles = new LiteralControl(
                WebPartUtility.LinkCss("ReportCenterMain.css") +
                WebPartUtility.LinkCss("usageanalytics/UsageAnalyticsMain.css") +
                WebPartUtility.LinkJavaScript("Client/scripts/RC/AveClientCore.js") +
                WebPartUtility.LinkJavaScript("Client/scripts/RC/AveDragObj.js") +
                WebPartUtility.LinkJavaScript("Client/scripts/RC/ClientCore_DropList.js") +
                WebPartUtility.LinkJavaScript("Client/scripts/RC/P_T_ClientCore.js") +
                WebPartUtility.LinkJavaScript("Client/scripts/RC/ExportGraphic.js") +
                WebPartUtility.LinkJavaScript("Client/scripts/RC/ExportDataSheet.js") +
                WebPartUtility.LinkJavaScript("usageanalytics/PageTraffic/PageTraffic.js") +
                WebPartUtility.LinkJavaScript("Widget/ReportCenterTable.js") +
                WebPartUtility.LinkJavaScript("Widget/PopUpDetailBar.js") +
                WebPartUtility.LinkJavaScript("Widget/ReportCenterPage.js") +
                WebPartUtility.LinkCss("treeview/assets/css/commonIcon.css") +
                WebPartUtility.LinkCss("treeview/assets/css/treeIcon.css") +
                WebPartUtility.LinkCss("myCalendar/assets/calendar.css") +
                WebPartUtility.LinkJavaScript("yahoo/yahoo-min.js") +
                WebPartUtility.LinkJavaScript("yahoo-dom-event/yahoo-dom-event.js") +
                WebPartUtility.LinkJavaScript("myCalendar/calendar.js") +
                WebPartUtility.LinkJavaScript("treeview/treeview.js") +
                WebPartUtility.LinkJavaScript("Widget/ReportCenterScopeTreeNode.js") +
                //Ava UI library
                WebPartUtility.LinkCss("AUI/css/AUICoreBlue.css") +
                WebPartUtility.LinkJavaScript("AUI/lib/AUICore.js") +
                WebPartUtility.LinkJavaScript("AUI/lib/AUI_UI.js")
                );
            // Page.Header is only available when the page's head element runs at the server.
            // Adding the control there puts these tags inside the head.
            this.Page.Header.Controls.Add(mJsAndCssFiles);
        }
        
        /// <summary>
        /// Chooses resources by LCID. Only 1041 (Japanese) gets Resource_jp. Every other value, for
        /// example 1033, falls through to Resource_en_us.
        /// </summary>
        private ResourceManager GetResourceManager()
        {
            // SPLanguage is unsigned, so the comparison below is against a uint.
            uint lcid = WebPartUtility.SPLanguage;
            if (1041 == lcid)
            {
                return new ResourceManager(typeof(Resource_jp));
            }
            else
            {
                return new ResourceManager(typeof(Resource_en_us));
            }
        }

        /// <summary>
        /// return language number.
        /// </summary>
        /// <returns></returns>
        private int GetLanguage()
        {
            // Always returns 1033, the LCID for English (United States), whatever language the
            // site uses.
            return 1033;
        }

        private void Page_Load(object sender, EventArgs e)
        {
            // A new GUID string is made on every load, postbacks included. RenderContents later
            // writes it into the page.
            sessionID = System.Guid.NewGuid().ToString();
            // Form returns null for a missing key. IsNullOrEmpty treats a missing field and an
            // empty field the same way, and both skip the call.
            if (!String.IsNullOrEmpty(Page.Request.Form[RequestConst.UPDATE_DATABASE_STRING]))
            {
                // Passes the raw posted XML to the dispatcher, which parses it and runs the
                // matching handler.
                this.GetCallBackMessage(Page.Request.Form[RequestConst.UPDATE_DATABASE_STRING]);
            }
            // This check is separate from the one above. A post carrying both fields runs the
            // update first and then the export.
            if (!String.IsNullOrEmpty(Page.Request.Form[RequestConst.EXPORT_TYPE_STRING]))
            {
                // Hands the response object to the export along with the page-traffic report
                // constant, so the export can write the output itself.
                WebPartUtility.ExportToDataSheet(Page.Response, Page.Request.Form[RequestConst.EXPORT_TYPE_STRING], RequestConst.NORREZO_REPORT_RDL_PAGE_TRAFFIC);
            }
        }

        /// <summary>  
        /// get call back message
        /// </summary>
        /// <returns>Response message</returns>
        public P_TResponse GetCallBackMessage(string req)
        {
            // Parses the posted string into a message tree. A malformed string fails here, before
            // any handler runs.
            AveMessageNode request = AveMessageNode.FromXmlString(req);
            // The requestType attribute alone picks the handler. The other attributes are read by
            // the handler that runs.
            string requestType = request.Attributes["requestType"];
            // Strings are compared exactly and case-sensitively. For example, "p_t_loadprofiles"
            // matches no case.
            switch (requestType)
            {
                case "P_T_LoadProfiles":
                    return this.GetAllProfiles(request);
                
                case "P_T_LoadLineChartData":
                    return this.GetLineChartData(request);
                
                case "P_T_LoadOnePageTree":
                    return this.GetOnePageTree(request);
                
                case "P_T_LoadSitesLineChartData":
                    return this.GetSitesLineChartData(request);
                case "P_T_UpdateDatabase":
                    return UpdatePTDatabase(request);
            }
            // Any requestType that matches no case, including a missing one, gives null.
            return null;
        }

        /// <summary>
        /// Asks the remote service to export page-traffic data. It logs whether a reply came back
        /// and returns null whether it succeeds or fails.
        /// </summary>
        private P_TResponse UpdatePTDatabase(AveMessageNode request)
        {
            try
            {
                // Only a dwr value of exactly "1" picks throughput. Any other value, including a
                // missing one, picks total hits.
                string methodName = request.Attributes["dwr"] == "1" ? "getSiteThroughPutsWP" : "getSiteTotalHitsWP";
                string doString = null;
                // methodName is used only to choose which export the remote side runs:
                // getSiteThroughPutsWP maps to exportDataForThroughputs, anything else to
                // exportDataForTotalHits.
                if (methodName == "getSiteThroughPutsWP")
                {
                    // The request is a root node with one child that names the class, method and
                    // session id. Unlike the chart requests, it carries no Arguments node.
                    doString =
                    new AveMessageNode(RequestConst.REQUEST)
                        .AddSubNode(
                        new AveMessageNode(RequestConst.CLIENT_WEBPART_REQUEST)
                            .AddAttribute(RequestConst.CLASS_NAME, "com.ralmeno.zeus.report.service.impl.usageanalytics.usage.PageTrafficServiceImpl")
                            .AddAttribute(RequestConst.METHOD_NAME, "exportDataForThroughputs")
                            .AddAttribute(RequestConst.SESSION_ID, request.Attributes["sessionID"])
                        ).ToString();
                }
                else
                {
                    doString =
                    new AveMessageNode(RequestConst.REQUEST)
                        .AddSubNode(
                        new AveMessageNode(RequestConst.CLIENT_WEBPART_REQUEST)
                            .AddAttribute(RequestConst.CLASS_NAME, "com.ralmeno.zeus.report.service.impl.usageanalytics.usage.PageTrafficServiceImpl")
                            .AddAttribute(RequestConst.METHOD_NAME, "exportDataForTotalHits")
                            .AddAttribute(RequestConst.SESSION_ID, request.Attributes["sessionID"])
                        ).ToString();
                }
                // Sends the XML synchronously and waits for the reply string.
                string resStr = ReportCenterMessage.GetResponseMessage(doString);
                // Only whether a reply came back is logged. The reply's content is never parsed.
                if (string.IsNullOrEmpty(resStr))
                {
                    WebPartUtility.m_Log.Info("update page Traffic data to sql server database information: norrezo return string value is null");
                }
                else
                {
                    WebPartUtility.m_Log.Info("update page Traffic data to sql server database information: norrezo return string value is not null");
                }
            }
            catch (Exception ex)
            {
                // ex.ToString() records the exception type, message and stack trace in one log
                // entry. The exception is not thrown further.
                WebPartUtility.m_Log.Error(string.Format("Update Uss data to sql server database error ,with error message [{0}]",ex.ToString()));
            }
            // Null is returned after both success and failure, so the caller cannot tell the two
            // apart from the return value.
            return null;
        }

        private P_TResponse GetOnePageTree(AveMessageNode request)
        {
            // DataType is set first, so a response that comes back is always tagged
            // SetOnePageTree.
            P_TResponse ret = new P_TResponse();
            try
            {
                ret.DataType = "SetOnePageTree";
                // Turns the page number into an offset with a step of 5. For example, currentPage
                // "2" gives 10, and "0" gives 0. A missing or non-numeric value makes int.Parse
                // throw.
                int page = int.Parse(request.Attributes["currentPage"]) * 5;
                ret.WebPartCurrentInfo = ReportCenterMessage.GetCurrentWebInfo(page);
            }
            catch (Exception)
            {
                // Rethrows with the stack trace kept, so parse or lookup errors reach the caller.
                // The other chart handlers swallow their errors instead.
                throw;
            }
            return ret;
        }

        /// <summary>
        /// get sites line chart data.
        /// </summary>
        private P_TResponse GetSitesLineChartData(AveMessageNode request)
        {
            // Starts as an empty response. If any step below throws, the caller gets this empty
            // object instead of an exception.
            P_TResponse response = new P_TResponse();
            try
            {
                // dwr "1" asks for throughput data by farm name. Any other value asks for the
                // default data.
                string methodName = request.Attributes["dwr"] == "1" ? "getThrougthputWebpartDataByFarmName" : "getWebpartDataByFarmName";
                string sitelocations = request.Attributes["locations"];
                // Splits on commas with no trimming. "a,b" gives two entries, and an empty string
                // gives one empty entry. A null attribute makes Split throw, and the catch below
                // handles it.
                string[] locations = sitelocations.Split(',');
                // Builds a list argument typed java.util.List with one String child per location.
                // Locations "a,b" give two children with values "a" and "b".
                AveMessageNode list = new AveMessageNode("RemotingDto")
                 .AddAttribute("name", "locations")
                 .AddAttribute("type", "java.util.List");
                 for (int i = 0; i < locations.Length; i++)
                {
                list.AddSubNode(new AveMessageNode("RemotingDto").AddAttribute("type", "String").AddAttribute("value",locations[i]));
                }
                // The layout is Request, then ClientWebPartRequest (class, method, session id),
                // then Arguments, then one Argument. Each named field is a RemotingDto with a
                // value and a type. The locations list is appended last.
                string norrezoRequestString = new AveMessageNode("Request")
                .AddSubNode(new AveMessageNode("ClientWebPartRequest")
                    .AddAttribute("className", "com.ralmeno.zeus.report.service.impl.usageanalytics.usage.PageTrafficServiceImpl")
                    .AddAttribute("methodName",methodName)
                    .AddAttribute("sessionId", request.Attributes["sessionID"])
                    .AddSubNode(new AveMessageNode("Arguments")
                        .AddSubNode(new AveMessageNode("Argument")
                            .AddAttribute("type", "com.ralmeno.zeus.rpc.dto.WebPartRequestOnlySiteCollection")
                            .AddSubNode(new AveMessageNode("RemotingDto").AddAttribute("name", "startTime").AddAttribute("value", request.Attributes["startTime"]).AddAttribute("type", "String"))
                            .AddSubNode(new AveMessageNode("RemotingDto").AddAttribute("name", "endTime").AddAttribute("value", request.Attributes["endTime"]).AddAttribute("type", "String"))
                            .AddSubNode(new AveMessageNode("RemotingDto").AddAttribute("name", "interval").AddAttribute("value", request.Attributes["interval"]).AddAttribute("type", "int"))
                            .AddSubNode(new AveMessageNode("RemotingDto").AddAttribute("name", "timeUnit").AddAttribute("value", request.Attributes["timeUnit"]).AddAttribute("type", "int"))
                            .AddSubNode(new AveMessageNode("RemotingDto").AddAttribute("name", "sortOrder").AddAttribute("value", request.Attributes["sortOrder"]).AddAttribute("type", "int"))
                            .AddSubNode(new AveMessageNode("RemotingDto").AddAttribute("name", "farmName").AddAttribute("value", request.Attributes["farmName"]).AddAttribute("type", "String"))
                            .AddSubNode(new AveMessageNode("RemotingDto").AddAttribute("name", "webAppFullPath").AddAttribute("value", request.Attributes["webAppFullPath"]).AddAttribute("type", "String"))
                            .AddSubNode(new AveMessageNode("RemotingDto").AddAttribute("name", "siteCollectionName").AddAttribute("value", request.Attributes["siteCollectionName"]).AddAttribute("type", "String"))
                            .AddSubNode(new AveMessageNode("RemotingDto").AddAttribute("name", "agentId").AddAttribute("value", request.Attributes["agentId"]).AddAttribute("type", "String"))
                            .AddSubNode(new AveMessageNode("RemotingDto").AddAttribute("name", "type").AddAttribute("value", request.Attributes["type"]).AddAttribute("type", "int"))
                            .AddSubNode(list)
                            
        
                        ))).ToString();

                // Sends the request synchronously and waits for the reply XML.
                string resString = ReportCenterMessage.GetResponseMessage(norrezoRequestString);
                // The data is expected in the first child of the reply root's first child. If
                // either level is missing, indexing throws and the empty response is kept.
                AveMessageNode res = AveMessageNode.FromXmlString(resString).ChildNodes[0].ChildNodes[0];
                // Replaces the empty response with the one built from the reply node.
                response = WebPartMsgControler.GetResponseP_TAllLCData(res);
            }
            catch
            {

            }
            // Returns either the parsed response or the empty one created at the start.
            return response;
        }

        /// <summary>
        /// get line chart data.
        /// </summary>
        private P_TResponse GetLineChartData(AveMessageNode request)
        {
            // Starts as an empty response, so a failure anywhere below returns an empty object
            // instead of throwing.
            P_TResponse response = new P_TResponse();
            try
            {
                // dwr "1" chooses throughput. Any other value chooses total hits, using the same
                // two names as the export handler.
                string methodName = request.Attributes["dwr"] == "1" ? "getSiteThroughPutsWP" : "getSiteTotalHitsWP";
                // Same layout as the site request, but a different class and parameter type. It
                // carries a profile id, an intervalType, an order, and three flags typed boolean.
                // The attribute strings are passed as they are, with no checking.
                string norrezoRequestString = new AveMessageNode("Request")
                .AddSubNode(new AveMessageNode("ClientWebPartRequest")
                    .AddAttribute("className", "com.ralmeno.zeus.report.webpart.PageTrafficAccessPoint")
                    .AddAttribute("methodName", methodName)
                    .AddAttribute("sessionId", request.Attributes["sessionID"])
                    .AddSubNode(new AveMessageNode("Arguments")
                        .AddSubNode(new AveMessageNode("Argument")
                            .AddAttribute("type", "com.ralmeno.zeus.rpc.dto.SiteActivityPageTrafficWPParamDto")
                            .AddSubNode(new AveMessageNode("RemotingDto").AddAttribute("name", "profileId").AddAttribute("value", request.Attributes["profileId"]).AddAttribute("type", "String"))
                            .AddSubNode(new AveMessageNode("RemotingDto").AddAttribute("name", "startTime").AddAttribute("value", request.Attributes["startTime"]).AddAttribute("type", "String"))
                            .AddSubNode(new AveMessageNode("RemotingDto").AddAttribute("name", "endTime").AddAttribute("value", request.Attributes["endTime"]).AddAttribute("type", "String"))
                            .AddSubNode(new AveMessageNode("RemotingDto").AddAttribute("name", "interval").AddAttribute("value", request.Attributes["interval"]).AddAttribute("type", "int"))
                            .AddSubNode(new AveMessageNode("RemotingDto").AddAttribute("name", "intervalType").AddAttribute("value", request.Attributes["intervalType"]).AddAttribute("type", "int"))
                            .AddSubNode(new AveMessageNode("RemotingDto").AddAttribute("name", "type").AddAttribute("value", request.Attributes["type"]).AddAttribute("type", "int"))
                            .AddSubNode(new AveMessageNode("RemotingDto").AddAttribute("name", "order").AddAttribute("value", request.Attributes["order"]).AddAttribute("type", "int"))
                            .AddSubNode(new AveMessageNode("RemotingDto").AddAttribute("name", "displayUpdate").AddAttribute("value", request.Attributes["displayUpdate"]).AddAttribute("type", "boolean"))
                            .AddSubNode(new AveMessageNode("RemotingDto").AddAttribute("name", "displayDelete").AddAttribute("value", request.Attributes["displayDelete"]).AddAttribute("type", "boolean"))
                            .AddSubNode(new AveMessageNode("RemotingDto").AddAttribute("name", "displayView").AddAttribute("value", request.Attributes["displayView"]).AddAttribute("type", "boolean"))))).ToString();
                // Sends the request synchronously and waits for the reply string.
                string resString = ReportCenterMessage.GetResponseMessage(norrezoRequestString);
                // Reads the first grandchild of the reply root. If that node is missing, indexing
                // throws and the empty response is returned.
                AveMessageNode res = AveMessageNode.FromXmlString(resString).ChildNodes[0].ChildNodes[0];
                response = WebPartMsgControler.GetResponseP_TAllLCData(res);
            }
            catch
            {
                
            }
            // Returns either the parsed response or the empty one created at the start.
            return response;
        }

        /// <summary>
        /// get all profiles.
        /// </summary>
        private P_TResponse GetAllProfiles(AveMessageNode request)
        {

            //get server port and server IP address
            ReportCenterMessage.mServerInfo = ReportCenterMessage.GetServerPortAndName();

            P_TResponse ret;
            try
            {
                // The server info was fetched before the try block, so an error there reaches the
                // caller and is not caught below. In ONLY_SITE_COLLECTION mode no remote request
                // is sent.
                if (ReportCenterMessage.mServerInfo.WebPartMode == "ONLY_SITE_COLLECTION")
                {
                    // Uses offset 0, which is the same value GetOnePageTree computes for
                    // currentPage "0".
                    ret = new P_TResponse{DataType = "AllProfiles",WebPartCurrentInfo = ReportCenterMessage.GetCurrentWebInfo(0)};
                    this.GetAllResources(ret);
                }
                else
                {
                    // Requests all scope profiles. The single int argument takes the posted rcType
                    // value.
                    string getAllProfiles = new AveMessageNode("Request")
                    .AddSubNode(new AveMessageNode("ClientWebPartRequest")
                        .AddAttribute("className", "com.ralmeno.zeus.report.service.impl.ReportCenterWPScopeServiceImpl")
                        .AddAttribute("methodName", "getAllScopeProfiles")
                        .AddAttribute("sessionId", request.Attributes["sessionID"])
                        .AddSubNode(new AveMessageNode("Arguments")
                            .AddSubNode(new AveMessageNode("Argument").AddAttribute("type", "int").AddAttribute("value", request.Attributes["rcType"])))).ToString();
                    string resString = ReportCenterMessage.GetResponseMessage(getAllProfiles);
                    // Reads the first grandchild of the reply root. If it is missing, indexing
                    // throws and the catch below takes over.
                    AveMessageNode res = AveMessageNode.FromXmlString(resString).ChildNodes[0].ChildNodes[0];
                    ret = WebPartMsgControler.GetResponseP_TAllProfiles(res);
                    // GetAllResources replaces Resources and sets DataType to AllProfiles,
                    // overwriting anything the parser put in those two fields.
                    this.GetAllResources(ret);
                }
            }
            catch
            {
                // After a failure the client still gets localized strings, but no profile data.
                ret = new P_TResponse();
                this.GetAllResources(ret);
            }

            // Attached on every path, failures included. mServerInfo is reached through the type
            // name, so it is one value shared across requests, not held per instance.
            ret.NorreZoReportServer = ReportCenterMessage.mServerInfo;
            return ret;
        }

        /// <summary>
        /// Gives the response a new dictionary of localized strings for the client and overwrites
        /// its DataType. Dictionary.Add throws on a repeated key, so each key below must appear
        /// only once.
        /// </summary>
        private void GetAllResources(P_TResponse res)
        {
            res.Resources = new Dictionary<string, string>();
            // Every response passed through here ends up typed AllProfiles, whatever type it had
            // before.
            res.DataType = "AllProfiles";

            // The key on the left is what the client looks up. The resource name on the right is
            // looked up in the manager chosen in OnInit. ResourceManager.GetString returns null
            // for a name it cannot find.
            res.Resources.Add("nodawp", resourceMgr.GetString("com_all_no_dawp"));
            res.Resources.Add("nodata", resourceMgr.GetString("com_all_no_data"));
            res.Resources.Add("items", resourceMgr.GetString("com_all_items"));
            res.Resources.Add("selectall", resourceMgr.GetString("com_all_selectall"));
            res.Resources.Add("selectone", resourceMgr.GetString("com_all_selectone"));
            res.Resources.Add("loading", resourceMgr.GetString("com_all_loading"));
            res.Resources.Add("calStart", resourceMgr.GetString("com_all_cal_start"));
            res.Resources.Add("calEnd", resourceMgr.GetString("com_all_cal_end"));
            res.Resources.Add("ok", resourceMgr.GetString("com_all_ok"));
            res.Resources.Add("cancel", resourceMgr.GetString("com_all_cancel"));
            res.Resources.Add("from", resourceMgr.GetString("com_all_from"));
            res.Resources.Add("to", resourceMgr.GetString("com_all_to"));
            res.Resources.Add("type", this.resourceMgr.GetString("com_all_type"));
            res.Resources.Add("details", this.resourceMgr.GetString("com_all_details"));
            res.Resources.Add("detailof", this.resourceMgr.GetString("com_all_table_of"));
            res.Resources.Add("pages", this.resourceMgr.GetString("com_all_table_pages"));
            res.Resources.Add("title", this.resourceMgr.GetString("p_t_title"));
            res.Resources.Add("vTitle1", this.resourceMgr.GetString("p_t_v_title1"));
            res.Resources.Add("vTitle2", this.resourceMgr.GetString("p_t_v_title2"));
            res.Resources.Add("hTitle", this.resourceMgr.GetString("p_t_h_title"));
            // Month names are keyed by their English names, so the keys stay the same whichever
            // language was loaded.
            res.Resources.Add("January", this.resourceMgr.GetString("com_all_january"));
            res.Resources.Add("February", this.resourceMgr.GetString("com_all_february"));
            res.Resources.Add("March", this.resourceMgr.GetString("com_all_march"));
            res.Resources.Add("April", this.resourceMgr.GetString("com_all_april"));
            res.Resources.Add("May", this.resourceMgr.GetString("com_all_may"));
            res.Resources.Add("June", this.resourceMgr.GetString("com_all_june"));
            res.Resources.Add("July", this.resourceMgr.GetString("com_all_july"));
            res.Resources.Add("August", this.resourceMgr.GetString("com_all_august"));
            res.Resources.Add("September", this.resourceMgr.GetString("com_all_september"));
            res.Resources.Add("October", this.resourceMgr.GetString("com_all_october"));
            res.Resources.Add("November", this.resourceMgr.GetString("com_all_november"));
            res.Resources.Add("December", this.resourceMgr.GetString("com_all_december"));
            // Weekday keys are two-letter abbreviations, listed Sunday through Saturday.
            res.Resources.Add("Su", this.resourceMgr.GetString("com_all_su"));
            res.Resources.Add("Mo", this.resourceMgr.GetString("com_all_mo"));
            res.Resources.Add("Tu", this.resourceMgr.GetString("com_all_tu"));
            res.Resources.Add("We", this.resourceMgr.GetString("com_all_we"));
            res.Resources.Add("Th", this.resourceMgr.GetString("com_all_th"));
            res.Resources.Add("Fr", this.resourceMgr.GetString("com_all_fr"));
            res.Resources.Add("Sa", this.resourceMgr.GetString("com_all_sa"));
            res.Resources.Add("Hour", this.resourceMgr.GetString("p_t_a_hour"));
            res.Resources.Add("Minute", this.resourceMgr.GetString("com_title_minute"));
            res.Resources.Add("Second", this.resourceMgr.GetString("CommonSecondString"));
            res.Resources.Add("LastMonth", this.resourceMgr.GetString("com_title_lastMonth"));
            res.Resources.Add("NextMonth", this.resourceMgr.GetString("com_title_nextMonth"));
            res.Resources.Add("LastYear", this.resourceMgr.GetString("com_title_lastYear"));
            res.Resources.Add("NextYear", this.resourceMgr.GetString("com_title_nextYear"));
            res.Resources.Add("cTime", this.resourceMgr.GetString("p_t_c_time"));
            res.Resources.Add("cPuts", this.resourceMgr.GetString("p_t_a_throughputs"));
            res.Resources.Add("cHits", this.resourceMgr.GetString("p_t_a_hits"));
            res.Resources.Add("cUrl", this.resourceMgr.GetString("p_t_c_url"));
            // Messages used when checking a chosen time range against the current time and against
            // each other.
            res.Resources.Add("earlyThanCurrentTime", this.resourceMgr.GetString("CommonTheEndTimeShouldEarlyCurrentTime"));
            res.Resources.Add("laterThanCurrentTime", this.resourceMgr.GetString("CommonTheStartTimeShouldLaterCurrentTime"));
            res.Resources.Add("theSpecifiedTime", this.resourceMgr.GetString("CommonTheSpecifiedTime"));
            res.Resources.Add("dateString", this.resourceMgr.GetString("CommonDatesString"));
            // Here the key and the resource name are the same string.
            res.Resources.Add("CommonAxisAlert1String", this.resourceMgr.GetString("CommonAxisAlert1String"));
            res.Resources.Add("CommonAxisAlert2String", this.resourceMgr.GetString("CommonAxisAlert2String"));
            res.Resources.Add("laterThanEndTime", this.resourceMgr.GetString("CommonTheStartTimeShouldLaterEndTime"));

        }

        protected override void RenderContents(HtmlTextWriter writer)
        {
            // Writes the base class output before this part's own markup.
            base.RenderContents(writer);

            // This defines the global languageNumber and sessionID before the init call at the end
            // of the output runs. sessionID comes from this instance's field.
            writer.Write("<script>var languageNumber = '" + WebPartUtility.Language.ToString() + "'; var sessionID = '" + sessionID + "'</script>");
            writer.Write("<div style=\"width: 100%; height: 100%\">");

            writer.Write("   <div style=\"width: 100%;\">");
            // The scope picker starts hidden with display:none. It holds the profile caption, the
            // tree container, and OK and Cancel buttons. The fixed ids match strings elsewhere, so
            // renaming one means renaming its counterpart.
            writer.Write("     <span id='ControlScope' style='height:220px;display:none;margin-left:0px;margin-top:10px;'>");
            // The localized caption is joined into the HTML as it is.
            writer.Write("      <span style='color:#13ACDF;font-size:12px;font-family:Arial;font-weight:600;'>" + resourceMgr.GetString("com_all_profiles") + "</span>");
            writer.Write("      <div id='P_T_TreeDivId' style='height:180px;'></div>");
            writer.Write("      <span style='width:100%;height:28px;padding-left:500px;'>");
            writer.Write("          <input type='button' id='applyScopeBtu_OK' value='" + resourceMgr.GetString("com_all_ok") + "' style='width:60px;'/>");
            writer.Write("          <input type='button' id='applyScopeBtu_CANCEL' value='" + resourceMgr.GetString("com_all_cancel") + "' style='width:60px;'/>");
            writer.Write("      </span>");
            writer.Write("      <hr style='height:1px;width:100%;color:#E1E1E1;'>");
            writer.Write("     </span>");
            writer.Write("   </div>");

            writer.Write("   <div id=\"pageTraffic\">");
            // The chart is loaded from a separate page in an iframe named pageTrafficChart, at a
            // fixed size of 600 by 410 pixels.
            writer.Write("       <iframe name='pageTrafficChart' src='/_layouts/RalmeNo/ReportCenter/usageanalytics/PageTraffic/PageTrafficLineChart.aspx'  scrolling='no' frameBorder=\"0\" width=\"600px\" height=\"410px\"></iframe>");
            writer.Write("   </div>");

            writer.Write("</div>");

            // Written last, after the globals above, so P_T_Main_Init runs on page load with this
            // control's UniqueID and can read languageNumber and sessionID.
            writer.Write("<script language='javascript'>AveClient.AddOnloadEvent(function(){P_T_Main_Init('" + this.UniqueID + "');})</script>");
        }
    }
}

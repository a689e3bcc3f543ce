/*
 * Implements an ASP.NET web part for a checked-out-documents report, plus the plain data classes
 * that carry its replies. OnInit builds the resource manager, adds style and script links to the
 * page head and hooks Page_Load. Page_Load makes a new session id and passes any posted request or
 * export field on. Render writes that id and the language into client script, along with the scope
 * panel, the chart iframe and an onload call. HandleRequest reads the posted XML message's type
 * and routes it to a builder, which sends XML through ReportCenterMessage.GetResponseMessage and
 * parses the reply into a COD_Response.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Web.UI;
using System.Xml.Serialization;
using System.Security.Permissions;
using System.Resources;
using JalnoRia;
using ElsaRio;
using ElsaRio.LanguageResources;

namespace ElsaRio
{
    /// <summary>
    /// Per-request state lives in resourceMgr and sessionID, both set during the page lifecycle.
    /// Render and GetLanguageResources read resourceMgr, so they depend on OnInit having run first.
    /// </summary>
    public class CheckOutDocumentsWebpart : GaldaLorWebPartBase
    {
        /// <summary>
        /// Static readonly, so it is computed once, from WebPartUtility.Language at the moment the
        /// type initializes, and shared by every instance. A later change of language does not
        /// reach it, unlike resourceMgr, which OnInit rebuilds for each instance.
        /// </summary>
        private static readonly Resource m_Resource = I18NHelper.GetLocalizedResource(WebPartUtility.Language);
        /// <summary>
        /// Assigned in OnInit. Until then it is null, and GetString calls in Render or
        /// GetLanguageResources would throw a NullReferenceException.
        /// </summary>
        private ResourceManager resourceMgr;

        /// <summary>
        /// Links are added during Init so that they are in the head before rendering. Page.Header
        /// is only non-null when the page's head is a server control.
        /// </summary>
        protected override void OnInit(EventArgs e)
        {
            resourceMgr = GetResourceManager();

            // A single LiteralControl carries every link, scripts included, despite the name
            // cssFiles. The browser runs the scripts in the order they appear here, so keep that
            // order when inserting entries.
            LiteralControl cssFiles = new LiteralControl(
                WebPartUtility.LinkCss("ReportCenterMain.css") +
                WebPartUtility.LinkCss("infrastructure/realtimemonitor/Userstoragesize/UsageAnalyticsMain.css") +
                WebPartUtility.LinkJavaScript("Client/scripts/RC/AveClientCore.js") +
                WebPartUtility.LinkJavaScript("Client/scripts/RC/COD_ClientCore.js") +
                WebPartUtility.LinkJavaScript("infrastructure/infrastructurereports/CheckOutDocuments/CheckOutDocuments.js") +
                WebPartUtility.LinkJavaScript("Client/scripts/RC/ClientCore_DropList.js") + 
                WebPartUtility.LinkJavaScript("Client/scripts/RC/AveDragObj.js") + 
                WebPartUtility.LinkJavaScript("Client/scripts/RC/ExportGraphic.js") + 
                WebPartUtility.LinkJavaScript("Client/scripts/RC/ExportDataSheet.js") +
                WebPartUtility.LinkCss("myCalendar/assets/calendar.css") +
                WebPartUtility.LinkJavaScript("yahoo/yahoo-min.js") +
                WebPartUtility.LinkJavaScript("yahoo-dom-event/yahoo-dom-event.js") +
                WebPartUtility.LinkJavaScript("element/element-beta-min.js") +
                WebPartUtility.LinkJavaScript("myCalendar/calendar.js") +

                WebPartUtility.LinkCss("AUI/css/AUICoreBlue.css") +
                WebPartUtility.LinkJavaScript("AUI/lib/AUICore.js") +
                WebPartUtility.LinkJavaScript("AUI/lib/AUI_UI.js") +
                WebPartUtility.LinkCss("treeview/assets/css/commonIcon.css") +
                WebPartUtility.LinkCss("treeview/assets/css/treeIcon.css") +
                WebPartUtility.LinkJavaScript("treeview/treeview.js") +
                WebPartUtility.LinkJavaScript("Widget/ReportCenterScopeTreeNode.js"));

            Page.Header.Controls.Add(cssFiles);

            // Page_Load is attached here rather than overridden, so it runs on every load of the
            // page, postbacks included, after this Init.
            Page.Load += new EventHandler(Page_Load);

            // The base Init runs only after the header links and the Load handler are in place.
            base.OnInit(e);
        }
        /// <summary>
        /// Maps WebPartUtility.Language to a resource type. JP gets the Japanese resources, while
        /// EN_US and every other value get English.
        /// </summary>
        private ResourceManager GetResourceManager()
        {
            switch (WebPartUtility.Language)
            {
                case Language.EN_US:
                    return new ResourceManager(typeof(ElsaRio.LanguageResources.Resource_en_us));
                case Language.JP:
                    return new ResourceManager(typeof(ElsaRio.LanguageResources.Resource_jp));
                // Any language without its own resource class falls back to English here rather
                // than failing.
                default:
                    return new ResourceManager(typeof(ElsaRio.LanguageResources.Resource_en_us));
            }
        }
        /// <summary>
        /// A fresh GUID string is made on each Page_Load, and Render embeds it in client script.
        /// The server handlers take the session id from the message's sessionID attribute, not from
        /// this field.
        /// </summary>
        private string sessionID;
        private void Page_Load(object sender, EventArgs e)
        {
            // The default Guid format gives 36 characters, 32 hex digits and four hyphens.
            sessionID = Guid.NewGuid().ToString();

            // Form returns null for a missing field, so IsNullOrEmpty skips both an absent and an
            // empty field. The posted value is the whole XML message for HandleRequest.
            if (!string.IsNullOrEmpty(Page.Request.Form[RequestConst.UPDATE_DATABASE_STRING]))
            {
                this.HandleRequest(Page.Request.Form[RequestConst.UPDATE_DATABASE_STRING]);
            }
            // This check is independent of the one above, so a single post can both run a request
            // and trigger an export.
            if (!string.IsNullOrEmpty(Page.Request.Form[RequestConst.EXPORT_TYPE_STRING]))
            {
                WebPartUtility.ExportToDataSheet(this.Page.Response, Page.Request.Form[RequestConst.EXPORT_TYPE_STRING],
                    RequestConst.NORREZO_REPORT_RDL_CHECK_OUT_DOCUMENTS);
            }
        }
        /// <summary>
        /// The markup is written in a fixed order. The globals script comes first, so later scripts
        /// on the page can read languageNumber and sessionID. Then come the hidden scope panel, the
        /// chart iframe and the onload hook, followed by the base rendering.
        /// </summary>
        protected override void Render(HtmlTextWriter writer)
        {
#pragma warning disable
            // Enum ToString yields the member name, so languageNumber becomes text such as EN_US
            // or JP. sessionID is whatever Page_Load stored for this request.
            writer.Write("<script>"
                                + "var languageNumber = '" + WebPartUtility.Language.ToString() + "'"
                                + ";var sessionID = '" + sessionID + "'"
                            + "</script>");
#pragma warning restore
            // The panel starts hidden with display:none. Its element ids are fixed strings, so
            // renaming one here means changing any script that looks it up by id.
            writer.Write("  <div id='ControlScope' style='height:auto;display:none;margin-left:0px;margin-top:10px;'>");
            // ResourceManager.GetString returns null for an unknown key, and string concatenation
            // turns null into an empty string. A missing label therefore renders blank instead of
            // throwing.
            writer.Write(
            "      <span style='color:#13ACDF;font-size:12px;font-family:Arial;font-weight:600;'>" + resourceMgr.GetString("com_all_profiles") + "</span>" +
            "      <div id='COD_TreeDivId' style='height:auto;'></div>" +
            "      <span style='width:100%;height:28px;padding-left:500px;'>" +
            "          <input type='button' id='applyScopeBtu_OK' value='" + resourceMgr.GetString("com_all_ok") + "' style='width:60px;'/>" +
            "          <input type='button' id='applyScopeBtu_CANCEL' value='" + resourceMgr.GetString("com_all_cancel") + "' style='width:60px;'/>" +
            "      </span>" +
            "      <hr style='height:1px;width:100%;color:#E1E1E1;'>");
            writer.Write("  </div>");

            // The chart is hosted in a separate page inside an iframe named
            // checkOutDocumentsChart, at a fixed size of 600 by 410 pixels.
            writer.Write("<div id=\"checkOutDocuments\">");
            writer.Write("  <iframe name='checkOutDocumentsChart' " +
                "src='/_layouts/RalmeNo/ReportCenter/infrastructure/infrastructurereports/CheckOutDocuments/CheckOutDocumentsLineChart.aspx' " +
                "scrolling='no' frameBorder=\"0\" width=\"600px\" height=\"410px\"></iframe>");
            writer.Write("</div>");

            // Assigning window.onload replaces any handler set earlier by assignment. UniqueID
            // passes this control's page-wide unique name to InitLanauageResource.
            writer.Write("<script language='javascript'>" +
                "window.onload=function(){ InitLanauageResource('" + this.UniqueID + "'); }</script>");

            // Base rendering runs last, so any child control output comes after the custom markup.
            base.Render(writer);
        }

        //Server code............. 
        public object HandleRequest(string arg)
        {
            AveMessageNode request = AveMessageNode.FromXmlString(arg);
            string type = request.Attributes["type"];
            switch (type)
            {
                case "loadLanguageResources":
                    return this.GetLanguageResources();
                case "CheckOutDocumentsScopesRequest":
                    return this.GetAllScopes(request);
                case "ScopeInfoRequest":
                    return this.GetScopeInfo(request);
                case "COD_UpdateDatabase":
                    return this.UpdateDatabase(request);//更新数据到数据库
                case "COD_LoadOnePageTree":
                    return this.GetOnePageTree(request);//获取树节点等一页的数据
                case "COD_LoadTreeNodeLists":
                    return this.GetTreeNodeLists(request); //选中了树节点后请求List方法
                case "COD_LoadOnePageListTree":
                    return this.GetOnePageListTree(request); //上一页下一页获取List等一页的数据
                case "COD_LoadListsLineChartData":
                    return this.GetTreeChartData(request);  //List Report请求图表数据
                case "COD_LoadSitesLineChartData":
                    return this.GetTreeChartData(request);  //Site Report请求图表数据
                case "COD_LoadSCLineChartData":
                    return this.GetTreeChartData(request);  //Site Collection Report请求图表数据
                default:
                    return null;
            }
        }
        /// <summary>
        /// 将数据持久化到数据库
        /// </summary>
        /// <param name="request"></param>
        /// <returns></returns>
        private COD_Response UpdateDatabase(AveMessageNode request)
        {
            try
            {
                string webXml = new AveMessageNode(RequestConst.REQUEST).AddSubNode(
                    new AveMessageNode(RequestConst.CLIENT_WEBPART_REQUEST)
                    .AddAttribute(RequestConst.CLASS_NAME, "com.ralmeno.zeus.report.service.impl.infrastructure.infrastructurereports.CheckOutDocumentsServiceImpl")
                    .AddAttribute(RequestConst.METHOD_NAME, "storeDataForExportReportWP")
                    .AddAttribute(RequestConst.SESSION_ID, request.Attributes["sessionID"])).ToString();
                string str = ReportCenterMessage.GetResponseMessage(webXml);
                if (!string.IsNullOrEmpty(str))
                {
                    WebPartUtility.m_Log.Error("update page Traffic data to sql server database error,and norrezo return string value is null");
                }
            }
            catch (Exception ex)
            {
                WebPartUtility.m_Log.Error(string.Format("Update Uss data to sql server database error ,with error message [{0}]", ex.ToString()));
            }
            return null;
        }
        /// <summary>
        /// 图表数据请求
        /// </summary>
        /// <param name="request"></param>
        /// <returns></returns>
        private COD_Response GetTreeChartData(AveMessageNode request)
        {
            try
            {
                string locationsStr = request.Attributes["locations"];
                // Splits on commas with no trimming of spaces. An empty locations string gives one
                // empty element, which is still sent as one empty value.
                string[] locations = locationsStr.Split(',');
                AveMessageNode locationNode = new AveMessageNode("RemotingDto")
                    .AddAttribute("name", "locations")
                    .AddAttribute("type", "java.util.List");
                for (int i = 0; i < locations.Length; i++)
                {
                    // One trailing slash is removed from each location. For example,
                    // "/sites/a/,/sites/b" is sent as the two values "/sites/a" and "/sites/b".
                    if (locations[i].EndsWith("/"))
                    {
                        locations[i] = locations[i].Substring(0, locations[i].Length - 1);
                    }
                    else if (locations[i].EndsWith("//"))
                    {
                        locations[i] = locations[i].Substring(0, locations[i].Length - 2);
                    }
                    locationNode.AddSubNode(new AveMessageNode("RemotingDto")
                        .AddAttribute("type", "String")
                        .AddAttribute("value", locations[i]));
                }

                // The type strings name types on the receiving side. The values are copied from
                // the request as received, with no parsing or range checks here.
                string xml = new AveMessageNode("Request").AddSubNode(
                      new AveMessageNode("ClientWebPartRequest")
                      .AddAttribute("className", "com.ralmeno.zeus.report.service.impl.infrastructure.infrastructurereports.CheckOutDocumentsServiceImpl")
                      .AddAttribute("methodName", "getCheckOutJTIDataWP")
                      .AddAttribute(RequestConst.SESSION_ID, request.Attributes["sessionID"])
                      .AddSubNode(new AveMessageNode("Arguments")
                      .AddSubNode(new AveMessageNode("Argument")
                      .AddAttribute("type", "com.ralmeno.zeus.rpc.dto.WebPartRequestOnlySiteCollection")
                      .AddSubNode(new AveMessageNode("RemotingDto")
                      .AddAttribute("name", "interval")
                      .AddAttribute("value", request.Attributes["interval"])
                      .AddAttribute("type", "int"))
                      .AddSubNode(new AveMessageNode("RemotingDto")
                      .AddAttribute("name", "timeUnit")
                      .AddAttribute("value", request.Attributes["timeUnit"])
                      .AddAttribute("type", "int"))
                      .AddSubNode(new AveMessageNode("RemotingDto")
                      .AddAttribute("name", "startTime")
                      .AddAttribute("value", request.Attributes["startTime"])
                      .AddAttribute("type", "String"))
                      .AddSubNode(new AveMessageNode("RemotingDto")
                      .AddAttribute("name", "endTime")
                      .AddAttribute("value", request.Attributes["endTime"])
                      .AddAttribute("type", "String"))
                      .AddSubNode(new AveMessageNode("RemotingDto")
                      .AddAttribute("name", "level")
                      .AddAttribute("value", request.Attributes["level"])
                      .AddAttribute("type", "int"))
                      .AddSubNode(locationNode)
                      ))).ToString();
                string str = ReportCenterMessage.GetResponseMessage(xml);

                // The report fields are read from the first child of the first child of the reply
                // root. A reply without that nesting throws, and the catch turns that into a null
                // result.
                AveMessageNode reportNode = AveMessageNode.FromXmlString(str).ChildNodes[0].ChildNodes[0];

                COD_Response retInfo = new COD_Response();
                retInfo.DataType = "AllLineChartData";
                COD_LCDataDto LCData = new COD_LCDataDto();
                // Fields are matched by their name attribute, and unknown names are ignored. A
                // field missing from the reply leaves its list null, or TotalPage at 0.
                foreach (AveMessageNode curNode in reportNode.ChildNodes)
                {
                    switch (curNode.Attributes["name"])
                    {
                        // Each child of chartData is one series, and each of its children holds
                        // one integer. Children with values 3 and 5, then 1, become [[3,5],[1]]. A
                        // non-numeric value makes int.Parse throw, and the method returns null.
                        case "chartData":
                            LCData.ChartData = new List<List<int>>();
                            foreach (AveMessageNode chartnode_0 in curNode.ChildNodes)
                            {
                                List<int> inData = new List<int>();
                                foreach (AveMessageNode chartnode_1 in chartnode_0.ChildNodes)
                                {
                                    inData.Add(int.Parse(chartnode_1.Attributes["value"]));
                                }
                                LCData.ChartData.Add(inData);
                            }
                            break;
                        case "selectedNodes":
                            LCData.SelectedNodes = new List<string>();
                            foreach (AveMessageNode chartnode_0 in curNode.ChildNodes)
                            {
                                LCData.SelectedNodes.Add(chartnode_0.Attributes["value"]);
                            }
                            break;
                        case "timePoints":
                            LCData.TimePoints = new List<string>();
                            foreach (AveMessageNode chartnode_0 in curNode.ChildNodes)
                            {
                                LCData.TimePoints.Add(chartnode_0.Attributes["value"]);
                            }
                            break;
                        case "totalPage":
                            LCData.TotalPage = int.Parse(curNode.Attributes["value"]);
                            break;
                    }
                }
                retInfo.LCData = LCData;
                return retInfo;
            }
            catch (Exception ex)
            {
                // The full exception is logged at info level, and the caller gets null in place of
                // a response.
                WebPartUtility.m_Log.Info(ex.ToString());
                return null;
            }
        }
        /// <summary>
        /// 树形角色上下页的设置
        /// </summary>
        /// <param name="request"></param>
        /// <returns></returns>
        private COD_Response GetOnePageTree(AveMessageNode request)
        {
            COD_Response retInfo = new COD_Response();
            try
            {
                retInfo.DataType = "SetOnePageTree";
                int startCount = int.Parse(request.Attributes["currentPage"]) * 5;
                retInfo.WebPartCurrentInfo = ReportCenterMessage.GetCurrentWebInfo(startCount);
            }
            catch (Exception)
            {
                throw;
            }
            return retInfo;
        }
        /// <summary>
        /// 列表角色上下页的设置
        /// </summary>
        /// <param name="request"></param>
        /// <returns></returns>
        private COD_Response GetOnePageListTree(AveMessageNode request)
        {
            COD_Response retInfo = new COD_Response();
            try
            {
                retInfo.DataType = "SetOnePageListTree";
                int startCount = int.Parse(request.Attributes["currentPage"]) * 5;
                retInfo.WebPartCurrentSiteInfo = ReportCenterMessage.GetCurrentSiteInfo(request.Attributes["webRelativeUrl"].ToString(), startCount);
            }
            catch (Exception)
            {
                throw;
            }
            return retInfo;
        }
        /// <summary>
        /// Loads the first page, offset 0, of site information for the selected webRelativeUrl.
        /// There is no try block, so any failure propagates to the caller.
        /// </summary>
        private COD_Response GetTreeNodeLists(AveMessageNode request)
        {
            COD_Response retInfo = new COD_Response();
            retInfo.WebPartCurrentSiteInfo = ReportCenterMessage.GetCurrentSiteInfo(request.Attributes["webRelativeUrl"].ToString(), 0);
            retInfo.DataType = "LoadListTree";
            return retInfo;
        }
        /// <summary>
        /// First refreshes ReportCenterMessage.mServerInfo from GetServerPortAndName, so other code
        /// reading that member sees the new value, and then copies it into the response. It then
        /// fills a fresh dictionary that maps client-side names to localized strings.
        /// </summary>
        private COD_Response GetLanguageResources() {
            ReportCenterMessage.mServerInfo = ReportCenterMessage.GetServerPortAndName();
            COD_Response langRes = new COD_Response();
            langRes.DataType = "LanguageResourceInfo";
            langRes.CheckOutDocumentsResource = m_Resource;
            langRes.NorreZoReportServer = ReportCenterMessage.mServerInfo;
            langRes.Resources = new Dictionary<string, string>();

            // An ordinal, case-sensitive comparison. Only in the ONLY_SITE_COLLECTION mode is the
            // first page of web information, offset 0, preloaded into the response.
            if (ReportCenterMessage.mServerInfo.WebPartMode == "ONLY_SITE_COLLECTION")
            {
                langRes.WebPartCurrentInfo = langRes.WebPartCurrentInfo = ReportCenterMessage.GetCurrentWebInfo(0);
            }

            // Dictionary.Add throws ArgumentException on a duplicate key, so each client name may
            // appear only once in this list. A resource key missing from the manager stores a null
            // value rather than failing.
            langRes.Resources.Add("lastAccessedTime", resourceMgr.GetString("lat_lastAccessedTime"));
            langRes.Resources.Add("siteCollection", resourceMgr.GetString("lat_siteCollection"));
            langRes.Resources.Add("siteCollectionURL", resourceMgr.GetString("lat_siteCollectionURL"));
            langRes.Resources.Add("title", resourceMgr.GetString("lat_title"));
            langRes.Resources.Add("lastAccessedBy", resourceMgr.GetString("lat_lastAccessedBy"));
            langRes.Resources.Add("sitesinSiteCollection", resourceMgr.GetString("lat_sitesinSiteCollection"));
            langRes.Resources.Add("siteURL", resourceMgr.GetString("lat_siteURL"));
            langRes.Resources.Add("sites", resourceMgr.GetString("CommonSitesString"));
            langRes.Resources.Add("items", resourceMgr.GetString("com_all_items"));
            langRes.Resources.Add("loading", resourceMgr.GetString("com_all_loading"));
            langRes.Resources.Add("selectOne", resourceMgr.GetString("com_all_selectone"));
            langRes.Resources.Add("selectAll", resourceMgr.GetString("com_all_selectall"));
            langRes.Resources.Add("numbercannotexceed", resourceMgr.GetString("lat_numbercannotexceed"));
            langRes.Resources.Add("nodataavailableforchart", resourceMgr.GetString("lat_nodataavailableforchart"));
            langRes.Resources.Add("makesureAuditenabled", resourceMgr.GetString("lat_makesureAuditenabled"));
            langRes.Resources.Add("selectonenode", resourceMgr.GetString("lat_selectonenode"));
            langRes.Resources.Add("numbercannotexceed_end", resourceMgr.GetString("lat_numbercannotexceed_end"));
            langRes.Resources.Add("ok", resourceMgr.GetString("com_all_ok"));
            langRes.Resources.Add("cancel", resourceMgr.GetString("com_all_cancel"));
            langRes.Resources.Add("type", resourceMgr.GetString("com_all_type"));
            langRes.Resources.Add("from", resourceMgr.GetString("com_all_from"));
            langRes.Resources.Add("to", resourceMgr.GetString("com_all_to"));
            langRes.Resources.Add("time", resourceMgr.GetString("CommonTimeString"));
            langRes.Resources.Add("checkOutDocuments", resourceMgr.GetString("cod_checkOutDocuments"));
            langRes.Resources.Add("NumberofCOD", resourceMgr.GetString("cod_NumberofCOD"));
            // Month names, followed by two-letter weekday names starting on Sunday, are sent for
            // the client calendar.
            langRes.Resources.Add("January", resourceMgr.GetString("com_all_january"));
            langRes.Resources.Add("February", resourceMgr.GetString("com_all_february"));
            langRes.Resources.Add("March", resourceMgr.GetString("com_all_march"));
            langRes.Resources.Add("April", resourceMgr.GetString("com_all_april"));
            langRes.Resources.Add("May", resourceMgr.GetString("com_all_may"));
            langRes.Resources.Add("June", resourceMgr.GetString("com_all_june"));
            langRes.Resources.Add("July", resourceMgr.GetString("com_all_july"));
            langRes.Resources.Add("August", resourceMgr.GetString("com_all_august"));
            langRes.Resources.Add("September", resourceMgr.GetString("com_all_september"));
            langRes.Resources.Add("October", resourceMgr.GetString("com_all_october"));
            langRes.Resources.Add("November", resourceMgr.GetString("com_all_november"));
            langRes.Resources.Add("December", resourceMgr.GetString("com_all_december"));
            langRes.Resources.Add("Su", resourceMgr.GetString("com_all_su"));
            langRes.Resources.Add("Mo", resourceMgr.GetString("com_all_mo"));
            langRes.Resources.Add("Tu", resourceMgr.GetString("com_all_tu"));
            langRes.Resources.Add("We", resourceMgr.GetString("com_all_we"));
            langRes.Resources.Add("Th", resourceMgr.GetString("com_all_th"));
            langRes.Resources.Add("Fr", resourceMgr.GetString("com_all_fr"));
            langRes.Resources.Add("Sa", resourceMgr.GetString("com_all_sa"));
            langRes.Resources.Add("showcalendar", resourceMgr.GetString("com_all_showcalendar"));
            langRes.Resources.Add("Hour", resourceMgr.GetString("p_t_a_hour"));
            langRes.Resources.Add("Minute", resourceMgr.GetString("com_title_minute"));
            langRes.Resources.Add("Second", resourceMgr.GetString("CommonSecondString"));
            langRes.Resources.Add("LastMonth", resourceMgr.GetString("com_title_lastMonth"));
            langRes.Resources.Add("NextMonth", resourceMgr.GetString("com_title_nextMonth"));
            langRes.Resources.Add("LastYear", resourceMgr.GetString("com_title_lastYear"));
            langRes.Resources.Add("NextYear", resourceMgr.GetString("com_title_nextYear"));
            langRes.Resources.Add("earlyThanCurrentTime", resourceMgr.GetString("CommonTheEndTimeShouldEarlyCurrentTime"));
            langRes.Resources.Add("theSpecifiedTime", resourceMgr.GetString("CommonTheSpecifiedTime"));
            langRes.Resources.Add("laterThanEndTime", resourceMgr.GetString("CommonTheStartTimeShouldLaterEndTime"));
            return langRes;
        }
        /// <summary>
        /// Calls getCheckOutDocumentsProfilesWP with no arguments and builds one COD_Scopes per
        /// child of the reply's report node. Unlike the chart builders, a failure is logged at info
        /// level and still returns retInfo. DataType may then be null, and ScopesInfo may be partly
        /// filled.
        /// </summary>
        private COD_Response GetAllScopes(AveMessageNode request)
        {
            COD_Response retInfo = new COD_Response();
            try
            {
                string xml = new AveMessageNode("Request").AddSubNode(
                    new AveMessageNode("ClientWebPartRequest")
                    .AddAttribute("className", "com.ralmeno.zeus.report.service.impl.infrastructure.infrastructurereports.CheckOutDocumentsServiceImpl")
                    .AddAttribute("methodName", "getCheckOutDocumentsProfilesWP")).ToString();

                string str = ReportCenterMessage.GetResponseMessage(xml);
                AveMessageNode curNode = AveMessageNode.FromXmlString(str);
                // The reply root is replaced by its first child's first child, the node that holds
                // one child per scope.
                curNode = curNode.ChildNodes[0].ChildNodes[0];
                retInfo.DataType = "AllScopes";
                retInfo.ScopesInfo = new List<COD_Scopes>();
                foreach (AveMessageNode itemNode in curNode.ChildNodes)
                {
                    COD_Scopes curScopeNode = new COD_Scopes();
                    foreach (AveMessageNode inNode in itemNode.ChildNodes)
                    {
                        // Only id, name and level are read. level is stored as ScopeType, and any
                        // other entry is skipped.
                        switch (inNode.Attributes["name"])
                        {
                            case "id":
                                curScopeNode.ScopeId = inNode.Attributes["value"];
                                break;
                            case "name":
                                curScopeNode.ScopeName = inNode.Attributes["value"];
                                break;
                            case "level":
                                curScopeNode.ScopeType = inNode.Attributes["value"];
                                break;
                        }
                    }
                    // A scope is added even when none of its entries matched, in which case all
                    // three of its fields are null.
                    retInfo.ScopesInfo.Add(curScopeNode);
                }
            }
            catch (Exception ex)
            {
                WebPartUtility.m_Log.Info(ex.ToString());
            }
            return retInfo;
        }
        /// <summary>
        /// Maps scopeId to profileId and scopeType to treeLevel, adds the time range and interval
        /// settings, and calls getCheckOutDataWP. The reply is parsed exactly as in
        /// GetTreeChartData, with the same DataType, so the two replies cannot be told apart by
        /// DataType. Exceptions are logged at info level and yield null.
        /// </summary>
        private COD_Response GetScopeInfo(AveMessageNode request)
        {
            try
            {
                string xml = new AveMessageNode("Request").AddSubNode(
                    new AveMessageNode("ClientWebPartRequest")
                    .AddAttribute("className", "com.ralmeno.zeus.report.service.impl.infrastructure.infrastructurereports.CheckOutDocumentsServiceImpl")
                    .AddAttribute("methodName", "getCheckOutDataWP")
                    .AddAttribute("sessionId", request.Attributes["sessionID"])
                    .AddSubNode(new AveMessageNode("Arguments")
                    .AddSubNode(new AveMessageNode("Argument").AddAttribute("type", "com.ralmeno.zeus.rpc.dto.ReportCenterWebPartRequestDto")
                    .AddSubNode(new AveMessageNode("RemotingDto")
                    .AddAttribute("name", "profileId")
                    .AddAttribute("value", request.Attributes["scopeId"])
                    .AddAttribute("type", "String"))
                    .AddSubNode(new AveMessageNode("RemotingDto")
                    .AddAttribute("name", "treeLevel")
                    .AddAttribute("value", request.Attributes["scopeType"])
                    .AddAttribute("type", "int"))
                    .AddSubNode(new AveMessageNode("RemotingDto")
                    .AddAttribute("name", "startTime")
                    .AddAttribute("value", request.Attributes["startTime"])
                    .AddAttribute("type", "String"))
                    .AddSubNode(new AveMessageNode("RemotingDto")
                    .AddAttribute("name", "endTime")
                    .AddAttribute("value", request.Attributes["endTime"])
                    .AddAttribute("type", "String"))
                    .AddSubNode(new AveMessageNode("RemotingDto")
                    .AddAttribute("name", "intervalNumber")
                    .AddAttribute("value", request.Attributes["intervalNumber"])
                    .AddAttribute("type", "int"))
                    .AddSubNode(new AveMessageNode("RemotingDto")
                    .AddAttribute("name", "intervalType")
                    .AddAttribute("value", request.Attributes["intervalType"])
                    .AddAttribute("type", "int"))
                    .AddSubNode(new AveMessageNode("RemotingDto")
                    .AddAttribute("name", "numberPerPage")
                    .AddAttribute("value", "15")
                    .AddAttribute("type", "int"))))).ToString();

                string str = ReportCenterMessage.GetResponseMessage(xml);
                AveMessageNode reportNode = AveMessageNode.FromXmlString(str).ChildNodes[0].ChildNodes[0];

                // Declared inside the try block, so the catch can only return null.
                COD_Response retInfo = new COD_Response();
                retInfo.DataType = "AllLineChartData";
                COD_LCDataDto LCData = new COD_LCDataDto();
                foreach (AveMessageNode curNode in reportNode.ChildNodes)
                {
                    switch (curNode.Attributes["name"])
                    {
                        case "chartData":
                            LCData.ChartData = new List<List<int>>();
                            foreach (AveMessageNode chartnode_0 in curNode.ChildNodes)
                            {
                                List<int> inData = new List<int>();
                                foreach (AveMessageNode chartnode_1 in chartnode_0.ChildNodes)
                                {
                                    inData.Add(int.Parse(chartnode_1.Attributes["value"]));
                                }
                                LCData.ChartData.Add(inData);
                            }
                            break;
                        case "selectedNodes":
                            LCData.SelectedNodes = new List<string>();
                            foreach (AveMessageNode chartnode_0 in curNode.ChildNodes)
                            {
                                LCData.SelectedNodes.Add(chartnode_0.Attributes["value"]);
                            }
                            break;
                        case "timePoints":
                            LCData.TimePoints = new List<string>();
                            foreach (AveMessageNode chartnode_0 in curNode.ChildNodes)
                            {
                                LCData.TimePoints.Add(chartnode_0.Attributes["value"]);
                            }
                            break;
                        case "totalPage":
                            LCData.TotalPage = int.Parse(curNode.Attributes["value"]);
                            break;
                    }
                }
                retInfo.LCData = LCData;
                return retInfo;
            }
            catch (Exception ex)
            {
                WebPartUtility.m_Log.Info(ex.ToString());
                return null;
            }
        }
    }

    /// <summary>
    /// Response envelope whose DataType says which fields are set. LanguageResourceInfo fills
    /// Resources, CheckOutDocumentsResource, NorreZoReportServer and sometimes WebPartCurrentInfo.
    /// AllScopes fills ScopesInfo, and AllLineChartData fills LCData. SetOnePageTree fills
    /// WebPartCurrentInfo, while SetOnePageListTree and LoadListTree fill WebPartCurrentSiteInfo.
    /// The remaining fields stay null.
    /// </summary>
    public class COD_Response
    {
        public ServerInfo NorreZoReportServer;
        public CurrentWebInfo WebPartCurrentInfo;
        public CurrentSiteInfo WebPartCurrentSiteInfo;
        public Dictionary<string, string> Resources;
        public Resource CheckOutDocumentsResource;
        public string DataType;
        public List<COD_Scopes> ScopesInfo;
        public COD_LCDataDto LCData;
    }
    /// <summary>
    /// One scope from GetAllScopes. All three fields are the reply's raw strings, and ScopeType
    /// holds the reply's level entry.
    /// </summary>
    public class COD_Scopes
    {
        public string ScopeId;
        public string ScopeName;
        public string ScopeType;
    }
    /// <summary>
    /// Parsed line-chart reply. ChartData holds one inner list of integers per series, in reply
    /// order. TimePoints and SelectedNodes keep the strings as sent, and TotalPage stays 0 when the
    /// reply omits it.
    /// </summary>
    public class COD_LCDataDto
    {
        public List<List<int>> ChartData;
        public List<string> SelectedNodes;
        public List<string> TimePoints;
        public int TotalPage;
    }

    /// <summary>
    /// Plain data holder with public fields. Apart from Licenses, every field starts at its default
    /// value until set.
    /// </summary>
    public class S_TResponse
    {
        public string DataType;
        public List<S_TTableDetail> TableDetail;
        public long TotalCount;
        public List<S_TProfileInfo> ProfileData;
        public List<S_TLineChartData> LineChartData;
        public S_TFigAndPieChartData FigAndPieChartData;
        public Dictionary<string, string> ResourceData;
        public S_T_SizeCount SizeCount;  //计数和大小用
        public ServerInfo NorreZoReportServer; //获取连接信息
        public bool deleteJobFlag;//是否删除Job
        public String jobId;
        /// <summary>
        /// The only field with an initializer, so a new instance reports true until it is set
        /// otherwise.
        /// </summary>
        public bool Licenses = true;//是否有License
        public S_T_DBAllocation DBAllocation;
    }
    /// <summary>
    /// Sizes and counts are all held as strings. Several figures come in pairs, a value and a
    /// matching Text field.
    /// </summary>
    public class S_T_DBAllocation
    {
        public List<S_T_DBDetail> DBDetail; //单个数据库
        public String SCCount;//切片个数
        public String SiteCount;//集合内部网站个数
        public String ContentDBSize;//原始大小
        public String ContentDBSizeText;//原始大小文本
        public String DailyIncPreditction;//预测大小
        public String DailyIncPredictionText;//预测大小文本
        public String CDBFileSize;//CDB文件大小
        public String CDBLogFileSize;//日志文件大小
        public String CDBSpaceSize;//碎片文件大小
        public String CDBFileName;//CDB文件名称
        public String CDBLogFileName;//日志文件名称
        public String CDBSpaceName;//碎片文件名称
    }
    public class S_TProfileInfo
    {
        public string ProfileId;
        public string ProfileName;
        public string ParentFarm;
        public string ProfileLevel;
    }
    public class S_TTableDetail
    {
        public string Url;
        public string Type;
        public string Name;
        public string Size;
        public string Items;
    }
    /// <summary>
    /// Per-database row, with every value, including dates and sizes, kept as a string. Size is
    /// given both in MB and in GB.
    /// </summary>
    public class S_T_DBDetail
    {
        public String Title;
        public String Url;
        public String CreatedTime;
        public String ModifiedTime;
        public String SizeInMB;
        public String SizeInGB;
        public String SizeCount;
        public String Percent;
        public String MaxSize;
        public String Size;
        public String TotalSize;

    }
    /// <summary>
    /// One line series per site. MaxSize is numeric while SiteURL and SiteID are text, and the
    /// points are held in LinePoints.
    /// </summary>
    public class S_TLineChartData
    {
        public string SiteURL;
        public long MaxSize;
        public string SiteID;
        public List<S_TLinePoint> LinePoints;
    }

    /// <summary>
    /// Holds the bar data and the pie data together. Each has its own list of entries.
    /// </summary>
    public class S_TFigAndPieChartData
    {
        public List<S_TFigData> FigData;
        public List<S_TPieData> PieData;
    }
    /// <summary>
    /// Unlike S_TPieData, this entry also carries SiteId. Size is numeric, with SizeText as its
    /// string form.
    /// </summary>
    public class S_TFigData
    {
        public string SizeText;
        public long Size;
        public string SiteId;
        public string SiteName;
        public string ItemCont;
    }
    /// <summary>
    /// Pie entry with the same size pair as S_TFigData but without a site id.
    /// </summary>
    public class S_TPieData
    {
        public string SizeText;
        public long Size;
        public string SiteName;
        public string ItemCont;
    }

    /// <summary>
    /// Totals and averages are kept as strings, with per-type breakdowns in Counts and Sizes.
    /// </summary>
    public class S_T_SizeCount
    {
        public string TotalCount;
        public string TotalSize;
        public string AverageSize;
        public string AverageVers;
        public string MaxVersion;
        public List<S_T_ItemCount> Counts;
        public List<S_T_ItemSize> Sizes;
    }
    /// <summary>
    /// A type paired with its size, as a string.
    /// </summary>
    public class S_T_ItemSize
    {
        public string Type;
        public string Size;
    }
    /// <summary>
    /// A type paired with its count, as a string.
    /// </summary>
    public class S_T_ItemCount
    {
        public string Type;
        public string Count;
    }

    /// <summary>
    /// Response envelope in the same style as COD_Response: DataType names the content and
    /// Resources carries localized strings.
    /// </summary>
    public class SPSResponse
    {
        public ServerInfo NorreZoReportServer;
        public List<SPSFarmServerData> ServerData;
        public List<SPSFarmData> FarmData;
        public string DataType; //数据类型
        public Dictionary<string, string> Resources; //国际化
    }
    /// <summary>
    /// One farm's settings, with MessageSolution as its only boolean. It nests the farm's servers
    /// in ServerInfos and its applications in WebApps.
    /// </summary>
    public class SPSFarmServerData
    {
        public string FarmName;
        public string AgentId;
        public string CacheSizeType;
        public string CacheSize;
        public string CachePath;
        public string DirectoryType;
        public string FarmAlias;
        public string FullPath;
        public string LogicalDrive;
        public string ProductName;
        public bool MessageSolution;
        public List<SPSServerData> ServerInfos;
        public List<SPSWebAppInfo> WebApps;
    }
    /// <summary>
    /// One server, listing its roles as plain strings and its services with their status.
    /// </summary>
    public class SPSServerData
    {
        public string ServerName;
        public string AgentId;
        public List<string> ServerRoles;
        public List<SPSServerService> ServerServices;
    }
    /// <summary>
    /// Status and last start time are both kept as strings.
    /// </summary>
    public class SPSServerService
    {
        public string ServiceName;
        public string ServiceStatus;
        public string LastStartTime;
    }
    /// <summary>
    /// Pairs a farm's name with its id.
    /// </summary>
    public class SPSFarmData
    {
        public string FarmName;
        public string FarmId;
    }

    /// <summary>
    /// Declares no members, so a serialized instance carries no data.
    /// </summary>
    public class SPSWebAppInfo
    {
    }
}

/*
 * Serves a SharePoint web part that shows site activity charts, and answers its client's callback
 * requests by building XML request messages, sending them to a report service and turning the
 * replies into response objects. OnInit registers the stylesheets and scripts and creates the
 * resource manager; Page_Load then makes a fresh session id and handles any posted update or
 * export form fields. GetCallBackMessage reads the requestType attribute of an incoming XML
 * message and picks a handler. Most handlers build an AveMessageNode tree, pass it through
 * ReportCenterMessage.GetResponseMessage and parse the reply with WebPartMsgControler.
 * RenderContents writes the page markup and a startup script that passes the session id and
 * language to the client.
 */
using System;
using System.Resources;
using System.Runtime.InteropServices;
using System.Web.UI;
using System.Web.UI.WebControls;

using Microsoft.SharePoint;
using Microsoft.SharePoint.Administration;
using Microsoft.SharePoint.WebControls;
using Microsoft.SharePoint.WebPartPages;
using JalnoRia;



namespace ElsaRio
{
    /// <summary>
    /// Web part class: OnInit must run before Page_Load and RenderContents, because both use the
    /// resource manager created there, and RenderContents emits the sessionID that Page_Load sets.
    /// </summary>
    [Guid("509428fe-5fa4-4c98-b280-4156bc84f4c7")]
    public class SiteUsageMain : GaldaLorWebPartBase
    {
        /// <summary>
        /// Holds the concatenated link and script tags built in OnInit; the same control is then
        /// added to the page header.
        /// </summary>
        private System.Web.UI.LiteralControl mJsAndCssFiles = null;
        /// <summary>
        /// Chosen once per request in OnInit; every localized string in this class, including the
        /// whole dictionary in GetAllResources, comes through it.
        /// </summary>
        private ResourceManager resourceMgr;
        /// <summary>
        /// Set to a new GUID on each page load and written into the client script by
        /// RenderContents, so every render carries a different id.
        /// </summary>
        private string sessionID;

        protected override void OnInit(EventArgs e)
        {
            // The base initialization runs first; everything below relies on Page already being
            // attached.
            base.OnInit(e);

            // Hooks Page_Load onto the page's Load event, so the form-field handling runs after
            // init and before RenderContents.
            this.Page.Load += new EventHandler(Page_Load);

            // Created here rather than lazily so Page_Load's export branch and the profile
            // handlers can call GetString without a null check.
            resourceMgr = GetResourceManager();

            // Each helper call returns a tag string and they are joined into one literal. Browsers
            // run non-async scripts in document order, so moving a library below a script that
            // uses it changes what is defined when the later one runs.
            mJsAndCssFiles = new LiteralControl(
                // css
                WebPartUtility.LinkCss("ReportCenterMain.css") +
                WebPartUtility.LinkCss("usageanalytics/UsageAnalyticsMain.css") +
                WebPartUtility.LinkCss("myCalendar/assets/calendar.css") +
                WebPartUtility.LinkCss("treeview/assets/css/commonIcon.css") +
                WebPartUtility.LinkCss("treeview/assets/css/treeIcon.css") +
                WebPartUtility.LinkCss("AUI/css/AUICoreBlue.css") +

                // lib
                WebPartUtility.LinkJavaScript("yahoo/yahoo-min.js") +
                WebPartUtility.LinkJavaScript("yahoo-dom-event/yahoo-dom-event.js") +
                WebPartUtility.LinkJavaScript("Client/scripts/RC/AveClientCore.js") +
                WebPartUtility.LinkJavaScript("Client/scripts/RC/AveDragObj.js") +
                WebPartUtility.LinkJavaScript("Client/scripts/RC/ClientCore_DropList.js") +
                WebPartUtility.LinkJavaScript("Client/scripts/RC/S_U_ClientCore.js") +
                WebPartUtility.LinkJavaScript("Client/scripts/RC/ExportGraphic.js") +
                WebPartUtility.LinkJavaScript("Client/scripts/RC/ExportDataSheet.js") +

                // widget
                WebPartUtility.LinkJavaScript("usageanalytics/SiteActivity/SiteActivity.js") +
                WebPartUtility.LinkJavaScript("Widget/ReportCenterTable.js") +
                WebPartUtility.LinkJavaScript("Widget/PopUpDetailBar.js") +
                WebPartUtility.LinkJavaScript("Widget/ReportCenterPage.js") +
                WebPartUtility.LinkJavaScript("myCalendar/calendar.js") +
                WebPartUtility.LinkJavaScript("element/element-beta-min.js") +
                WebPartUtility.LinkJavaScript("treeview/treeview.js") +
                WebPartUtility.LinkJavaScript("Widget/ReportCenterScopeTreeNode.js") +
                WebPartUtility.LinkJavaScript("AUI/lib/AUICore.js") + 
                WebPartUtility.LinkJavaScript("AUI/lib/AUI_UI.js")
                                );

            // Needs a server-side head element; with no header control, Page.Header is null and
            // this line throws.
            this.Page.Header.Controls.Add(mJsAndCssFiles);
        }



        /// <summary>
        /// Returns the Japanese resource set only when WebPartUtility.SPLanguage is 1041; any other
        /// value, including 0, falls back to the en-us set.
        /// </summary>
        private ResourceManager GetResourceManager()
        {
            if (WebPartUtility.SPLanguage == 1041)
            {
                return new ResourceManager(typeof(ElsaRio.LanguageResources.Resource_jp));
            }
            else
            {
                return new ResourceManager(typeof(ElsaRio.LanguageResources.Resource_en_us));
            }
        }

        /// <summary>
        /// Always returns the fixed value 0x409, whatever the site language is; GetResourceManager
        /// uses SPLanguage instead.
        /// </summary>
        private int GetLanguage()
        {
            return 0x409; // en-us
        }


        /// <summary>
        /// Handles plain form posts. The update branch and the export branch are checked
        /// independently, so a single post that carries both fields runs both.
        /// </summary>
        private void Page_Load(object sender, EventArgs e)
        {
             // A new value on every load, postbacks included, so the id the client receives
             // changes each time the page renders.
             sessionID = Guid.NewGuid().ToString();
             
            //如果用户请求更新数据库
            if (!string.IsNullOrEmpty(this.Page.Request.Form[RequestConst.UPDATE_DATABASE_STRING]))
            {
                // The S_UResponse returned here is discarded; only the work inside the handler,
                // such as the service call in UpdateSUdatabase, has an effect.
                GetCallBackMessage(this.Page.Request.Form[RequestConst.UPDATE_DATABASE_STRING]);
            }
            //如果用户操作是导出数据表
            if (!string.IsNullOrEmpty(this.Page.Request.Form[RequestConst.EXPORT_TYPE_STRING]))
            {
                // Starts from the base report name; the export helper receives this name together
                // with the posted export type.
                string datasheet_Name = RequestConst.NORREZO_REPORT_RDL_SITE_ACTIVITY;
                // Only the exact value "1" changes the name; any other non-empty value, or a
                // missing field, keeps the base name.
                if (!string.IsNullOrEmpty(this.Page.Request.Form["dataSheetParameters"]))
                {
                    if (this.Page.Request.Form["dataSheetParameters"] == "1")
                    {
                        // For "1" the name becomes the base name plus "_Unique Visitor
                        // Calculator," and the localized s_u_c_actions text, so the result varies
                        // with the resource set chosen in OnInit.
                        datasheet_Name = datasheet_Name + "_Unique Visitor Calculator," + resourceMgr.GetString("s_u_c_actions");
                    }
                }
                // Writes the export straight to the page's Response, using the posted export type
                // string and the name built above.
                WebPartUtility.ExportToDataSheet(this.Page.Response, this.Page.Request.Form[RequestConst.EXPORT_TYPE_STRING], datasheet_Name);
            }

        }

        /// <summary>
        /// 由客户端回调，处理客户端传送过来的数据，在本地获得数据后返回到客户端
        /// </summary>
        /// <param name="req">客户端请求信息</param>
        /// <returns>返回响应信息</returns>
        public S_UResponse GetCallBackMessage(String req)
        {
            // Parses the raw XML posted by the client; malformed XML throws out of this method,
            // because nothing here catches it.
            AveMessageNode msgNode = AveMessageNode.FromXmlString(req);
            // The switch compares exact strings, so a requestType that differs only in case
            // matches no case.
            switch (msgNode.Attributes["requestType"])
            {
                case "S_U_LoadProfiles":
                    return GetAllProfiles(msgNode);
                case "S_U_LoadLineChartData":
                    return GetLineChartData(msgNode);
               // Page numbers are turned into a slice of the web tree in GetOnePageTree.
               case "S_U_LoadOnePageTree":
                    return GetOnePageTree(msgNode);
                case "S_U_LoadSitesLineChartData":
                    return GetSitesLineChartData(msgNode);
                // Sites, lists and site-collection chart requests all go to the same handler,
                // which sends whatever attributes the message holds.
                case "S_U_LoadListsLineChartData":
                    return GetSitesLineChartData(msgNode);
                case "S_U_LoadSCLineChartData":
                    return GetSitesLineChartData(msgNode);
                // UpdateSUdatabase always returns null, so the caller gets no response object for
                // this type.
                case "S_U_UpdateDatabase":
                    return UpdateSUdatabase(msgNode);
                case "S_U_LoadTreeNodeLists":
                    return GetTreeNodeLists(msgNode);
            }
            // Any requestType that is not listed above, or a missing one, ends here with a null
            // result.
            return null;
        }

        /// <summary>
        /// 获得当前站点list
        /// </summary> 
        private S_UResponse GetTreeNodeLists(AveMessageNode request)
        {
            // Returns list-tree data for one page of the current site; int.Parse throws if
            // currentPage is missing or not a number.
            S_UResponse s_uResponse = new S_UResponse();
            // Passes the client's web-relative URL and page number through unchanged; the paging
            // itself happens in ReportCenterMessage.
            s_uResponse.WebPartCurrentSiteInfo = ReportCenterMessage.GetCurrentSiteInfo(request.Attributes["webRelativeUrl"].ToString(), int.Parse(request.Attributes["currentPage"]));
            // The DataType label is what tells the client which kind of data this response holds.
            s_uResponse.DataType = "LoadListTree";
            return s_uResponse;

        }

        /// <summary>
        /// 更新数据库
        /// </summary>
        private S_UResponse UpdateSUdatabase(AveMessageNode request)
        {
            // Any exception during the build, send or log steps is logged as an error and
            // swallowed, so this method only ever returns null.
            try
            {
                // Builds the inner request naming the remote class and the export method; the
                // session id the client sent goes on as its own attribute.
                var sessionNode = new AveMessageNode(RequestConst.CLIENT_WEBPART_REQUEST)
                    .AddAttribute(RequestConst.CLASS_NAME, "com.ralmeno.zeus.report.service.impl.usageanalytics.usage.SiteActivityAndUsageServiceImpl")
                    .AddAttribute(RequestConst.METHOD_NAME, "exportDataForSiteActivity");
                sessionNode.AddAttribute(RequestConst.SESSION_ID, request.Attributes["sessionID"]);

                // Wraps the inner node in a REQUEST node and serializes the tree;
                // GetResponseMessage takes this XML string.
                var requestNode = new AveMessageNode(RequestConst.REQUEST).AddSubNode(sessionNode).ToString();
                var responseMessage = ReportCenterMessage.GetResponseMessage(requestNode);
                // The reply is not parsed; only whether it is empty decides which info line is
                // logged.
                if (!string.IsNullOrEmpty(responseMessage))
                {
                    WebPartUtility.m_Log.Info("update page Traffic data to sql server database information: norrezo return string value is not null");
                }
                else
                {
                    WebPartUtility.m_Log.Info("update page Traffic data to sql server database information: norrezo return string value is null");
                }
            }
            catch (Exception ee)
            {
                WebPartUtility.m_Log.Error(string.Format("Update Uss data to sql server database error ,with error message [{0}]", ee.ToString()));
            }

            return null;
        }


        /// <summary>
        /// 根据当前页码，获取页面树
        /// </summary>
        /// <param name="request">请求参数</param>
        private S_UResponse GetOnePageTree(AveMessageNode request)
        {
            // The response object exists before the try block, but the catch rethrows, so callers
            // see the exception instead of a partial response.
            S_UResponse s_uResponse = new S_UResponse();

            try
            {
                s_uResponse.DataType = "SetOnePageTree";
                // Turns a page number into an end index at five entries per page: currentPage 3
                // gives 3 * 5 = 15, and page 0 gives 0.
                int endIndex = (int.Parse(request.Attributes["currentPage"])) * 5;
                // GetCurrentWebInfo receives only the end index; GetAllProfiles calls the same
                // method with 0 for the site-collection-only mode.
                s_uResponse.WebPartCurrentInfo = ReportCenterMessage.GetCurrentWebInfo(endIndex);
            }
            catch (Exception)
            {
                throw;
            }

            return s_uResponse;
        }

        private S_UResponse GetSitesLineChartData(AveMessageNode request)
        {
            // Created up front so that any failure below, caught by the empty catch, still returns
            // this empty response and not null.
            S_UResponse s_uResponse = new S_UResponse();

            try
            {
                // A missing locations attribute makes Split throw, which the catch turns into the
                // empty response.
                string locations = request.Attributes["locations"];
                // Splits on commas with no trimming: "a, b" gives "a" and " b", and an empty
                // string gives one empty entry.
                string[] locationList = locations.Split(',');
                // A list node; each location is added to it below as a String child and placed
                // last in the argument.
                var nodeLocations = new AveMessageNode("RemotingDto")
                                             .AddAttribute("name", "locations")
                                             .AddAttribute("type", "java.util.List");
                // One child per split entry, in the order they appear in the client string.
                for (int i = 0; i < locationList.Length; i++)
                {
                    nodeLocations.AddSubNode(new AveMessageNode("RemotingDto")
                        .AddAttribute("type", "String")
                        .AddAttribute("value", locationList[i]));
                }

                // Builds Request > ClientWebPartRequest > Arguments > Argument. Each named field
                // copies one attribute of the client message as a string and tags it with a type
                // name. An attribute the client did not send still gets a node, with whatever
                // value the indexer returns for it.
                var reqClientWP = new AveMessageNode("Request").AddSubNode(new AveMessageNode("ClientWebPartRequest")
                           .AddAttribute("className", "com.ralmeno.zeus.report.service.impl.usageanalytics.usage.SiteActivityAndUsageServiceImpl")
                           .AddAttribute("methodName", "getSiteActivityJTIWebpartData")
                           .AddAttribute("sessionId", request.Attributes["sessionID"])
                           .AddSubNode(new AveMessageNode("Arguments").AddSubNode(new AveMessageNode("Argument").AddAttribute("type", "com.ralmeno.zeus.rpc.dto.WebPartRequestOnlySiteCollection")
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
                                    .AddSubNode(new AveMessageNode("RemotingDto").AddAttribute("name", "displayUpdate").AddAttribute("value", request.Attributes["displayUpdate"]).AddAttribute("type", "boolean"))
                                    .AddSubNode(new AveMessageNode("RemotingDto").AddAttribute("name", "displayDelete").AddAttribute("value", request.Attributes["displayDelete"]).AddAttribute("type", "boolean"))
                                    .AddSubNode(new AveMessageNode("RemotingDto").AddAttribute("name", "displayView").AddAttribute("value", request.Attributes["displayView"]).AddAttribute("type", "boolean"))
                                    .AddSubNode(new AveMessageNode("RemotingDto").AddAttribute("name", "displayType").AddAttribute("value", request.Attributes["displayType"]).AddAttribute("type", "int"))
                                    .AddSubNode(new AveMessageNode("RemotingDto").AddAttribute("name", "level").AddAttribute("value", request.Attributes["level"]).AddAttribute("type", "int"))
                                    .AddSubNode(nodeLocations))));

                // Blocking call: the web part waits for the report service before returning.
                var responseMessage = ReportCenterMessage.GetResponseMessage(reqClientWP.ToString());

                // Takes the first child of the first child of the reply root; a reply without that
                // nesting throws, and the catch then returns the empty response.
                var responseNode = AveMessageNode.FromXmlString(responseMessage).ChildNodes[0].ChildNodes[0];
                // 把返回的消息转化成一个AveMessageNode类型
                s_uResponse = WebPartMsgControler.GetResponseS_UAllLCData(responseNode);
            }
            catch
            {
            }

            return s_uResponse;
        }
        /// <summary>
        /// 根据请求参数获得lineChart所需数据
        /// </summary>
        /// <param name="request">请求参数</param>
        private S_UResponse GetLineChartData(AveMessageNode request)
        {
            // Starts as null, unlike GetSitesLineChartData, so any failure here returns null to
            // the client.
            S_UResponse s_uResponse = null;

            try
            {
                // Same message shape as the sites chart request but for a different remote class
                // and method, with profile, interval type and order fields and no list of
                // locations.
                var reqClientWP = new AveMessageNode("Request").AddSubNode(new AveMessageNode("ClientWebPartRequest")
                           .AddAttribute("className", "com.ralmeno.zeus.report.webpart.SiteActivityAccessPoint")
                           .AddAttribute("methodName", "getSiteActivityWP")
                           .AddAttribute("sessionId", request.Attributes["sessionID"])
                           .AddSubNode(new AveMessageNode("Arguments").AddSubNode(new AveMessageNode("Argument").AddAttribute("type", "com.ralmeno.zeus.rpc.dto.SiteActivityPageTrafficWPParamDto")
                                    .AddSubNode(new AveMessageNode("RemotingDto").AddAttribute("name", "profileId").AddAttribute("value", request.Attributes["profileId"]).AddAttribute("type", "String"))
                                    .AddSubNode(new AveMessageNode("RemotingDto").AddAttribute("name", "startTime").AddAttribute("value", request.Attributes["startTime"]).AddAttribute("type", "String"))
                                    .AddSubNode(new AveMessageNode("RemotingDto").AddAttribute("name", "endTime").AddAttribute("value", request.Attributes["endTime"]).AddAttribute("type", "String"))
                                    .AddSubNode(new AveMessageNode("RemotingDto").AddAttribute("name", "interval").AddAttribute("value", request.Attributes["interval"]).AddAttribute("type", "int"))
                                    .AddSubNode(new AveMessageNode("RemotingDto").AddAttribute("name", "intervalType").AddAttribute("value", request.Attributes["intervalType"]).AddAttribute("type", "int"))
                                    .AddSubNode(new AveMessageNode("RemotingDto").AddAttribute("name", "type").AddAttribute("value", request.Attributes["type"]).AddAttribute("type", "int"))
                                    .AddSubNode(new AveMessageNode("RemotingDto").AddAttribute("name", "order").AddAttribute("value", request.Attributes["order"]).AddAttribute("type", "int"))
                                    .AddSubNode(new AveMessageNode("RemotingDto").AddAttribute("name", "displayUpdate").AddAttribute("value", request.Attributes["displayUpdate"]).AddAttribute("type", "boolean"))
                                    .AddSubNode(new AveMessageNode("RemotingDto").AddAttribute("name", "displayDelete").AddAttribute("value", request.Attributes["displayDelete"]).AddAttribute("type", "boolean"))
                                    .AddSubNode(new AveMessageNode("RemotingDto").AddAttribute("name", "displayView").AddAttribute("value", request.Attributes["displayView"]).AddAttribute("type", "boolean"))
                                    .AddSubNode(new AveMessageNode("RemotingDto").AddAttribute("name", "displayType").AddAttribute("value", request.Attributes["displayType"]).AddAttribute("type", "int"))
                                    .AddSubNode(new AveMessageNode("RemotingDto").AddAttribute("name", "level").AddAttribute("value", request.Attributes["level"]).AddAttribute("type", "int")))));

                // The serialized tree is sent and the reply string is returned; an empty or null
                // reply fails when it is parsed and ends in the catch.
                var responseMessage = ReportCenterMessage.GetResponseMessage(reqClientWP.ToString());
                
                // Walks to the first grandchild of the reply root; the reply builder reads only
                // that node.
                var responseNode = AveMessageNode.FromXmlString(responseMessage).ChildNodes[0].ChildNodes[0];
                // 把返回的消息转化成一个AveMessageNode类型
                s_uResponse = WebPartMsgControler.GetResponseS_UAllLCData(responseNode);
            }
            catch
            {
            }

            return s_uResponse;
        }
        /// <summary>
        /// 获得网页加载时所需的profiles
        /// </summary>
        /// <returns>返回响应信息</returns>
        private S_UResponse GetAllProfiles(AveMessageNode request)
        {
            //获取服务器信息
            ReportCenterMessage.mServerInfo = ReportCenterMessage.GetServerPortAndName();
            // Server info is fetched again on every profile load and stored in the static
            // ReportCenterMessage.mServerInfo, so later calls in any request see the latest value.
            // Security-trimming mode hands everything to GetSTProfiles.
            if (ReportCenterMessage.mServerInfo.WebPartMode == "Security_Trimming")
            {
                return GetSTProfiles(request);
            }
            else
            {
                // In every path below that finishes without error, the response carries the
                // localized resources and the server info.
                S_UResponse s_uResponse = null;
                try
                {
                    // In site-collection-only mode no remote call is made; the response is built
                    // locally from GetCurrentWebInfo with index 0.
                    if (ReportCenterMessage.mServerInfo.WebPartMode == "ONLY_SITE_COLLECTION")
                    {
                        //仅站点集模式时，web part出来后只显示site
                        s_uResponse = new S_UResponse();
                        s_uResponse.DataType = "AllProfiles";
                        s_uResponse.WebPartCurrentInfo = ReportCenterMessage.GetCurrentWebInfo(0);
                        // Fills the same resource dictionary as the remote branch, and also sets
                        // DataType to "AllProfiles" again.
                        GetAllResources(s_uResponse);
                    }
                    else
                    {
                        // Asks the remote scope service for tree and URL profiles, passing the
                        // client's rcType as a single int argument.
                        var reqClientWP = new AveMessageNode("Request").AddSubNode(new AveMessageNode("ClientWebPartRequest")
                           .AddAttribute("className", "com.ralmeno.zeus.report.service.impl.ReportCenterWPScopeServiceImpl")
                           .AddAttribute("methodName", "getTreeAndUrlScopeProfiles")
                           .AddAttribute("sessionId", request.Attributes["sessionID"])
                           .AddSubNode(new AveMessageNode("Arguments").AddSubNode(new AveMessageNode("Argument").AddAttribute("type", "int")
                            .AddAttribute("value", request.Attributes["rcType"]))));

                        var responseMessage = ReportCenterMessage.GetResponseMessage(reqClientWP.ToString());
                        var responseNode = AveMessageNode.FromXmlString(responseMessage).ChildNodes[0].ChildNodes[0];
                        // If this builder returns null, GetAllResources throws on it, and the
                        // catch then replaces it with an empty response.
                        s_uResponse = WebPartMsgControler.GetResponseS_UAllProfiles(responseNode);
                        GetAllResources(s_uResponse);
                    }
                }
                catch
                {
                    // On failure the client still gets an empty response that holds the resources,
                    // so the page can show localized text.
                    s_uResponse = new S_UResponse();
                    GetAllResources(s_uResponse);
                }
                // Attached after the try/catch, so both the success and failure responses carry
                // the server info.
                s_uResponse.NorreZoReportServer = ReportCenterMessage.mServerInfo;
                return s_uResponse;
            }
        }

        private S_UResponse GetSTProfiles(AveMessageNode request)
        {
            // The user from ReportCenterMessage supplies the login name and the non-admin groups;
            // the admin check below uses the root web's current user.
            SPUser spUser = ReportCenterMessage.GetSharePointUser;
            // Group names are joined with ";" and sent as one string in the group field of the
            // request.
            string groupStr = string.Empty;

            //-以下获取该用户所属的所有SPGroup集合。在进行回调的时候把SPGroup的Name传到服务端。
            SPSite site = SPContext.Current.Site;
            SPWeb rootWeb = site.RootWeb;
            // For a site admin, the string collects the groups of every site-admin member of every
            // root-web group. A user found in several groups is visited once per group, so names
            // can repeat.
            if (rootWeb.CurrentUser.IsSiteAdmin)
            {
                foreach (SPGroup group in rootWeb.Groups)
                {
                    foreach (SPUser user in group.Users)
                    {
                        if (user.IsSiteAdmin)
                        {
                            foreach (SPGroup groups in user.Groups)
                            {
                                groupStr += groups.Name + ";";
                            }
                        }
                    }
                }
            }
            else
            {
                // 循环保存获取到的组名到一个字符串，并用";"分开。
                foreach (SPGroup spGroup in spUser.Groups)
                {
                    groupStr += spGroup.Name + ";";

                }
            }

            // For the system account the trailing ";" is kept and the application pool user name
            // is added: groups "A" and "B" give "A;B;" followed by that name.
            if (spUser.LoginName == "SHAREPOINT\\system")
            {
                groupStr = groupStr + SPContext.Current.Web.Site.WebApplication.ApplicationPool.Username;
            }
            else
            {
                // For other accounts only the last character is dropped: "A;B;" becomes "A;B". An
                // empty string is left empty.
                if (groupStr != "")
                    if (groupStr.IndexOf(";") > -1)
                        groupStr = groupStr.Substring(0, groupStr.Length - 1);
            }

            // Saves the current web's URL into the static ReportCenterMessage.SiteUrl, which the
            // url field of the request below reads.
            SPSecurity.RunWithElevatedPrivileges(delegate()
            {
                SPWeb web = SPContext.Current.Web;
                string strUrl = web.Url;
                ReportCenterMessage.SiteUrl = strUrl;
            });

            // Stays null only if the try block fails before assignment, and in that case the catch
            // replaces it.
            S_UResponse s_uResponse = null;

            try
            {
                // Sends the site URL, login name, joined group string and rcType to the
                // security-trimming profile service as one DTO argument.
                var reqClientWP = new AveMessageNode("Request").AddSubNode(new AveMessageNode("ClientWebPartRequest")
                  .AddAttribute("className", "com.ralmeno.zeus.report.service.impl.securitytrimming.SecurityTrimmingProfileServiceImpl")
                  .AddAttribute("methodName", "getSTProfiles")
                  .AddAttribute("sessionId", request.Attributes["sessionID"])
                  .AddSubNode(new AveMessageNode("Arguments").AddSubNode(new AveMessageNode("Argument").AddAttribute("type", "com.ralmeno.zeus.rpc.dto.reportcenter.securitytrimming.ProfileRequestDto")
                  .AddSubNode(new AveMessageNode("RemotingDto").AddAttribute("name", "url").AddAttribute("value", ReportCenterMessage.SiteUrl).AddAttribute("type", "String"))
                  .AddSubNode(new AveMessageNode("RemotingDto").AddAttribute("name", "user").AddAttribute("value", spUser.LoginName).AddAttribute("type", "String"))
                  .AddSubNode(new AveMessageNode("RemotingDto").AddAttribute("name", "group").AddAttribute("value", groupStr).AddAttribute("type", "String"))
                  .AddSubNode(new AveMessageNode("RemotingDto").AddAttribute("name", "type").AddAttribute("value", request.Attributes["rcType"]).AddAttribute("type", "int")))));

                var responseMessage = ReportCenterMessage.GetResponseMessage(reqClientWP.ToString());

                // Expects the profile payload as the first grandchild of the reply root; a
                // different shape throws into the catch.
                var responseNode = AveMessageNode.FromXmlString(responseMessage).ChildNodes[0].ChildNodes[0];
                // 把返回的消息转化成一个AveMessageNode类型
                s_uResponse = WebPartMsgControler.GetResponseS_UAllProfiles(responseNode);
                GetAllResources(s_uResponse);

            }
            catch
            {
                // Any failure yields an empty response that still holds the localized resources.
                s_uResponse = new S_UResponse();
                GetAllResources(s_uResponse);
            }
            // Uses the server info stored by GetAllProfiles, which runs just before this method.
            s_uResponse.NorreZoReportServer = ReportCenterMessage.mServerInfo;
            return s_uResponse;
        }

        /// <summary>
        /// Replaces any existing Resources dictionary and sets DataType to "AllProfiles". The
        /// left-hand keys are what the response carries to the client; the right-hand names are
        /// looked up in the current resource set.
        /// </summary>
        private void GetAllResources(S_UResponse res)
        {
            // This overwrites any DataType already set, so every profile response is labelled
            // "AllProfiles".
            res.DataType = "AllProfiles";

            // A new dictionary each call, so calling this twice on one response does not raise
            // duplicate-key errors.
            res.Resources = new System.Collections.Generic.Dictionary<string, string>();
            // Dictionary.Add throws ArgumentException on a repeated key, so each key added below
            // must be unique within this method.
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

            res.Resources.Add("type", resourceMgr.GetString("com_all_type"));
            res.Resources.Add("details", resourceMgr.GetString("com_all_details"));
            res.Resources.Add("detailof", resourceMgr.GetString("com_all_table_of"));
            res.Resources.Add("pages", resourceMgr.GetString("com_all_table_pages"));

            // Month names are keyed by their English names, so the client can look them up by the
            // English month name.
            res.Resources.Add("January", resourceMgr.GetString("com_all_january"));
            res.Resources.Add("February", resourceMgr.GetString("com_all_february"));
            res.Resources.Add("March", resourceMgr.GetString("com_all_march"));
            res.Resources.Add("April", resourceMgr.GetString("com_all_april"));
            res.Resources.Add("May", resourceMgr.GetString("com_all_may"));
            res.Resources.Add("June", resourceMgr.GetString("com_all_june"));
            res.Resources.Add("July", resourceMgr.GetString("com_all_july"));
            res.Resources.Add("August", resourceMgr.GetString("com_all_august"));
            res.Resources.Add("September", resourceMgr.GetString("com_all_september"));
            res.Resources.Add("October", resourceMgr.GetString("com_all_october"));
            res.Resources.Add("November", resourceMgr.GetString("com_all_november"));
            res.Resources.Add("December", resourceMgr.GetString("com_all_december"));

            // Weekday abbreviations, Sunday first.
            res.Resources.Add("Su", resourceMgr.GetString("com_all_su"));
            res.Resources.Add("Mo", resourceMgr.GetString("com_all_mo"));
            res.Resources.Add("Tu", resourceMgr.GetString("com_all_tu"));
            res.Resources.Add("We", resourceMgr.GetString("com_all_we"));
            res.Resources.Add("Th", resourceMgr.GetString("com_all_th"));
            res.Resources.Add("Fr", resourceMgr.GetString("com_all_fr"));
            res.Resources.Add("Sa", resourceMgr.GetString("com_all_sa"));

            res.Resources.Add("throughputs", resourceMgr.GetString("p_t_a_throughputs"));

            res.Resources.Add("silverLightTime", resourceMgr.GetString("cmu_time"));
            #region 添加时间段名称的语言资源到res中

            // Time-unit labels; they come from resource names with different prefixes and are
            // grouped only by their keys.
            res.Resources.Add("Hour", resourceMgr.GetString("p_t_a_hour"));
            res.Resources.Add("Minute", resourceMgr.GetString("com_title_minute"));
            res.Resources.Add("Second", resourceMgr.GetString("CommonSecondString"));

            res.Resources.Add("LastMonth", resourceMgr.GetString("com_title_lastMonth"));
            res.Resources.Add("NextMonth", resourceMgr.GetString("com_title_nextMonth"));
            res.Resources.Add("LastYear", resourceMgr.GetString("com_title_lastYear"));
            res.Resources.Add("NextYear", resourceMgr.GetString("com_title_nextYear"));


            // The key names and the resource names are paired crosswise: earlyThanCurrentTime
            // reads the resource for the end time being earlier than now, and laterThanEndTime
            // reads the one about the start time and the end time.
            res.Resources.Add("earlyThanCurrentTime", resourceMgr.GetString("CommonTheEndTimeShouldEarlyCurrentTime"));
            res.Resources.Add("laterThanEndTime", resourceMgr.GetString("CommonTheStartTimeShouldLaterEndTime"));
            res.Resources.Add("theSpecifiedTime", resourceMgr.GetString("CommonTheSpecifiedTime"));

            #endregion
            res.Resources.Add("NoDataForTheCurrentChart", resourceMgr.GetString("com_all_chart_nodata"));

            // Chart titles and column labels; Number_visitors uses the same s_u_c_actions text
            // that the export name in Page_Load uses.
            res.Resources.Add("title", resourceMgr.GetString("s_u_title"));
            res.Resources.Add("vTitle1", resourceMgr.GetString("s_u_v_title1"));
            res.Resources.Add("vTitle2", resourceMgr.GetString("s_u_v_title2"));
            res.Resources.Add("hTitle", resourceMgr.GetString("s_u_h_title"));
            res.Resources.Add("Url", resourceMgr.GetString("s_u_c_url"));
            res.Resources.Add("Time", resourceMgr.GetString("s_u_c_reporttime"));
            res.Resources.Add("Number_visitors", resourceMgr.GetString("s_u_c_actions"));
            res.Resources.Add("Actions", resourceMgr.GetString("com_all_action"));
            res.Resources.Add("eventsString", resourceMgr.GetString("CommonEventsString"));
            res.Resources.Add("datesString", resourceMgr.GetString("CommonDatesString"));
            res.Resources.Add("CommonAxisAlert1String", resourceMgr.GetString("CommonAxisAlert1String"));
            res.Resources.Add("CommonAxisAlert2String", resourceMgr.GetString("CommonAxisAlert2String"));
        }

        /// <summary>
        /// Generating html of the web part
        /// </summary>
        /// <param name="writer">HtmlTextWriter that writes the html of the web part</param>
        protected override void RenderContents(HtmlTextWriter writer)
        {
            // The base content is written first, before the globals and markup below.
            base.RenderContents(writer);

            // Sets two page-level script variables, the language and this load's sessionID, which
            // the client reads before S_U_Main_Init runs; both are inserted into single-quoted
            // script literals as they are.
            writer.Write("<script>var languageNumber = '" + WebPartUtility.Language
                + "'; var sessionID = '" + sessionID + "'</script>");

            writer.Write("<div style=\"width:100%; height: 100%\">");
            // The scope panel starts hidden with display:none; only client script can show it.
            writer.Write("      <div id='ControlScope' style='height:auto;display:none;margin-left:0px;margin-top:10px;'>");
            writer.Write("          <span style='color:#13ACDF;font-size:12px;font-family:Arial;font-weight:600;'>" + resourceMgr.GetString("com_all_profiles") + "</span>");
            // Empty container that client code fills with the profile tree; the id is fixed, so
            // the client finds it by that exact name.
            writer.Write("          <div id='S_U_TreeDivId' style='height:auto;'></div>");
            writer.Write("          <span style='width:100%;height:28px;padding-left:500px;'>");
            // Button captions come from the same resource names as the ok and cancel entries in
            // GetAllResources.
            writer.Write("              <input type='button' id='applyScopeBtu_OK' value='" + resourceMgr.GetString("com_all_ok") + "' style='width:60px;'/>");
            writer.Write("              <input type='button' id='applyScopeBtu_CANCEL' value='" + resourceMgr.GetString("com_all_cancel") + "' style='width:60px;'/>");
            writer.Write("          </span>");
            writer.Write("          <hr style='height:1px;width:100%;color:#E1E1E1;'>");
            writer.Write("      </div>");

            writer.Write("      <div id=\"siteActivity\">");
            // The chart itself is loaded from a separate page under _layouts in a fixed-size
            // iframe, 600 by 410 pixels.
            writer.Write("          <iframe name='siteActivityChart' src='/_layouts/RalmeNo/ReportCenter/usageanalytics/SiteActivity/SiteActivityChart.aspx' scrolling='no' frameBorder=\"0\" width=\"600px\" height=\"410px\"></iframe>");
            writer.Write("      </div>");


            writer.Write("</div>"); //style="width:100%; height: 100%"
            // Registers client start-up to run on load, with this control's UniqueID, after the
            // scripts linked in OnInit and the markup above exist.
            writer.Write("<script language='javascript'>AveClient.AddOnloadEvent(function(){S_U_Main_Init('" + this.UniqueID + "');})</script>");
        }
    }
}

/*
 * Serves a SharePoint web part that charts per-user storage size and content contributors. It adds
 * script and style links to the page, renders a page skeleton for client script to fill in, and
 * answers XML requests from that script. Each request is an XML message whose requestType picks a
 * handler in GetCallBackMessage. The handler wraps its parameters in a nested
 * Request/ClientWebPartRequest message, sends it through ReportCenterMessage.GetResponseMessage,
 * unwraps the reply two levels down and converts it with WebPartMsgControler. GetAllProfiles
 * stores shared server info and a site URL that later chart and contributor handlers read, so
 * profile loading must come before them.
 */
using System;
using System.Web.UI;

using Microsoft.SharePoint.WebPartPages;

using JalnoRia;


using System.Resources;
using System.Text;

using Microsoft.SharePoint;
using Microsoft.SharePoint.Administration;
using Microsoft.SharePoint.WebControls;
using Microsoft.SharePoint.Utilities;
using System.Collections.Generic;

namespace ElsaRio
{
    /// <summary>
    /// Per-instance state is limited to resourceMgr, mJsAndCssFiles and sessionID. Everything else
    /// the handlers read or write lives on members of ReportCenterMessage and WebPartUtility, so a
    /// value one handler sets is seen by the handlers that run after it.
    /// </summary>
    public class UserStorageSize : GaldaLorWebPartBase
    {
        /// <summary>
        /// Created in OnInit from the SharePoint language. GetAllResources and RenderContents both
        /// read it, so they depend on OnInit having run first.
        /// </summary>
        private ResourceManager resourceMgr = null;

        /// <summary>
        /// Link and script tags for the style sheets and scripts, added once to the page head in
        /// OnInit.
        /// </summary>
        private LiteralControl mJsAndCssFiles;
        /// <summary>
        /// A new GUID string for each page load, set in Page_Onload and written into the page
        /// script during RenderContents.
        /// </summary>
        private String sessionID = null;
        /// <summary>
        /// Creates the resource manager first because rendering and the resource dictionary need
        /// it, then adds the link tags and hooks Page.Load. Page.Header is non-null only when the
        /// hosting page has a server-side head element.
        /// </summary>
        protected override void OnInit(EventArgs e)
        {
            resourceMgr = GetResourceManager();

            // Tags are emitted in this order and browsers run scripts in document order. yahoo-min
            // comes before the YUI files after it, and reordering can break scripts that use names
            // defined by an earlier file.
            mJsAndCssFiles = new LiteralControl(
                   WebPartUtility.LinkCss("ReportCenterMain.css") +
                   WebPartUtility.LinkCss("infrastructure/realtimemonitor/Userstoragesize/UsageAnalyticsMain.css") +
                   
                   WebPartUtility.LinkJavaScript("Client/scripts/RC/USS_C_ClientCore.js") +
                   WebPartUtility.LinkJavaScript("Client/scripts/RC/ClientCore_DropList.js") +
                   WebPartUtility.LinkJavaScript("Client/scripts/RC/AveDragObj.js") +
                   WebPartUtility.LinkJavaScript("Client/scripts/RC/ExportGraphic.js") +
                   WebPartUtility.LinkJavaScript("Client/scripts/RC/ExportDataSheet.js") +
                   WebPartUtility.LinkCss("myCalendar/assets/calendar.css") +
                   WebPartUtility.LinkJavaScript("yahoo/yahoo-min.js") +
                   WebPartUtility.LinkJavaScript("yahoo-dom-event/yahoo-dom-event.js") +
                   WebPartUtility.LinkJavaScript("element/element-beta-min.js") +
                   WebPartUtility.LinkJavaScript("myCalendar/calendar.js") +
                   WebPartUtility.LinkCss("treeview/assets/css/commonIcon.css") +
                   WebPartUtility.LinkCss("treeview/assets/css/treeIcon.css") +
                   WebPartUtility.LinkJavaScript("treeview/treeview.js") +
                   WebPartUtility.LinkJavaScript("Widget/ReportCenterScopeTreeNode.js")
                   );
            this.Page.Header.Controls.Add(mJsAndCssFiles);

            // Hooks the page's Load event, which fires before rendering, so sessionID is set by
            // the time RenderContents writes it.
            this.Page.Load += new EventHandler(Page_Onload);
            base.OnInit(e);
        }

        /// <summary>
        /// Handles each load in three steps: a new session ID, then an optional database update,
        /// then an optional export. Both optional steps are driven by posted form fields named by
        /// RequestConst constants.
        /// </summary>
        private void Page_Onload(Object sender, EventArgs e)
        {
            // Regenerated on every load, postbacks included, so each rendering gives the client a
            // different ID.
            sessionID = Guid.NewGuid().ToString();
            // The response from GetCallBackMessage is not used here; this branch runs only for the
            // request the handler sends to the service. Both update handlers return null in any
            // case.
            if (!String.IsNullOrEmpty(Page.Request.Form[RequestConst.UPDATE_DATABASE_STRING]))
            {
                GetCallBackMessage(Page.Request.Form[RequestConst.UPDATE_DATABASE_STRING]);
            }
            // The export reads the update message to learn the report type, so it expects
            // UPDATE_DATABASE_STRING in the same post. Because the update call above comes first,
            // the update request is sent before the export within one postback.
            if (!String.IsNullOrEmpty(Page.Request.Form[RequestConst.EXPORT_TYPE_STRING]))
            {
                string rdlName = "";
                string updateDbMessage = Page.Request.Form[RequestConst.UPDATE_DATABASE_STRING];
                AveMessageNode updateDbMessageNode = AveMessageNode.FromXmlString(updateDbMessage);
                // Maps the update request type to a report definition name. USS_UpdateDatabase
                // selects the user storage sizing report and USS_CC_UpdateDatabase the content
                // contributors report. Any other type leaves rdlName as an empty string.
                switch (updateDbMessageNode.Attributes["requestType"])
                {
                    case "USS_UpdateDatabase":
                        rdlName = RequestConst.NORREZO_REPORT_RDL_USER_STORAGE_SIZING;
                        break;
                    case "USS_CC_UpdateDatabase":
                        rdlName = RequestConst.NORREZO_REPORT_RDL_CONTENT_CONTRIBUTORS;
                        break;
                }
                WebPartUtility.ExportToDataSheet(Page.Response, Page.Request.Form[RequestConst.EXPORT_TYPE_STRING], rdlName);
            }
        }

        /// <summary>
        /// Returns the Resource_jp resource set when SPLanguage is 1041 and Resource_en_us for
        /// every other value, so any other language gets the English strings.
        /// </summary>
        private ResourceManager GetResourceManager()
        {
            uint lan = WebPartUtility.SPLanguage;
            if (1041 == lan)
            {
                return new ResourceManager(typeof(ElsaRio.LanguageResources.Resource_jp));
            }
            else
            {
                return new ResourceManager(typeof(ElsaRio.LanguageResources.Resource_en_us));
            }
        }

        /// <summary>
        /// Writes the page skeleton: script variables, a hidden input, a hidden scope-picker block
        /// and two empty divs. The last script calls USS_C_Main_Init with UniqueID once the window
        /// has loaded.
        /// </summary>
        protected override void RenderContents(HtmlTextWriter writer)
        {
            base.RenderContents(writer);
            // Exposes the language number and this load's session ID as page-level script
            // variables. sessionID is the GUID created in Page_Onload.
            writer.Write("<script>var languageNumber = '" + WebPartUtility.Language.ToString() + "';" + "var sessionID = '" + sessionID + "'</script>");

            // Stores the control's UniqueID in a hidden input; the same value is later passed to
            // USS_C_Main_Init.
            writer.Write("<input type='hidden' value=\"" + this.UniqueID + "\" id=\"USS_MAIN_WEBPART_ID\" />");
            // Scope-picker block, hidden with display:none. Its title and button captions come
            // from resourceMgr, and the spans marked type='sbutton' carry their captions in a text
            // attribute rather than as element content.
            writer.Write("  <div id='ControlScope' style='height:220px;display:none;margin-left:0px;margin-top:0px;'>");
            writer.Write("      <span style='color:#13ACDF;font-size:12px;font-family:Arial;font-weight:600;'>" + resourceMgr.GetString("com_all_profiles") + "</span>");
            writer.Write("      <div id='USS_TreeDivId' style='height:180px;'></div>");
            writer.Write("      <span style='width:100%;height:28px;padding-left:500px;'>");
            writer.Write("          <span type='sbutton' id='applyScopeBtu_OK' text='" + resourceMgr.GetString("com_all_ok") + "' style='width:60px;'></span>");
            writer.Write("          <span type='sbutton' id='applyScopeBtu_CANCEL' text='" + resourceMgr.GetString("com_all_cancel") + "' style='width:60px;'></span>");
            writer.Write("      </span>");
            writer.Write("      <hr style='height:1px;width:100%;color:#E1E1E1;'>");
            writer.Write("  </div>");

            writer.Write("<div id=\"U_S_S_ChartDiv\" style=\"float:left\"></div>");
            writer.Write("<div id=\"U_S_S_ContributorsDiv\"></div>");
            // Assigning window.onload delays initialisation until the page, including the scripts
            // linked in OnInit, has finished loading.
            writer.Write("<script language='javascript' type='text/javascript'>window.onload=function(){USS_C_Main_Init(\"" + UniqueID + "\");}</script>");
        }
        /// <summary>
        /// Parses the XML argument and dispatches on its requestType attribute; an unknown type
        /// returns null. Only the profile, line chart and contributors cases touch
        /// WebPartUtility.m_IsFristTime. It is set to true when profiles load and false for the
        /// other two, and every remaining case leaves it unchanged.
        /// </summary>
        public USS_Response GetCallBackMessage(string arg)
        {
            AveMessageNode request = AveMessageNode.FromXmlString(arg);
            switch (request.Attributes["requestType"])
            {
                // Profile loading also refreshes the shared server info and site URL that the tree
                // and contributors handlers read, so it has to come before those requests.
                case "USS_LoadProfiles":
                    WebPartUtility.m_IsFristTime = true;
                    return GetAllProfiles(request);

                case "USS_LoadLineChartData":
                    WebPartUtility.m_IsFristTime = false;
                    return GetAllLineChartData(request);

                case "USS_LoadContributorsData":
                    WebPartUtility.m_IsFristTime = false;
                    return GetAllContributorsData(request);
                case "USS_UpdateDatabase":                 
                    return UpdateUSSDatabase(request);
                case "USS_CC_UpdateDatabase":
                    return UpdateCCDatabase(request);
                case "USS_LoadTreeLineChartData":
                    return GetTreeLineChartData(request);
                case "USS_LoadOnePageTree":
                    return GetOnePageTree(request);
            }
            return null;
        }

        /// <summary>
        /// Asks the service to run exportUserStorageSizeWP for the request's sessionID, sending no
        /// arguments. The reply is only checked for emptiness and logged. A reply, an empty reply
        /// and an exception all end in null. Exceptions are logged as errors and not rethrown.
        /// </summary>
        private USS_Response UpdateUSSDatabase(AveMessageNode request)
        {
            try
            {
                string message = new AveMessageNode(RequestConst.REQUEST)
                    .AddSubNode(new AveMessageNode(RequestConst.CLIENT_WEBPART_REQUEST)
                    .AddAttribute(RequestConst.CLASS_NAME, "com.ralmeno.zeus.report.service.impl.usageanalytics.user.UserStorageSizeServiceImpl")
                    .AddAttribute(RequestConst.METHOD_NAME, "exportUserStorageSizeWP")
                    .AddAttribute(RequestConst.SESSION_ID, request.Attributes["sessionID"])
                    ).ToString();
                // The reply text is not parsed; only whether it is empty decides which info line
                // is logged.
                string responseStr = ReportCenterMessage.GetResponseMessage(message);
                if (!String.IsNullOrEmpty(responseStr))
                {
                    WebPartUtility.m_Log.Info("update uss data to sql server database information: docave return string value is not null");
                }
                else
                {
                    WebPartUtility.m_Log.Info("update uss data to sql server database information: docave return string value is null");
                }

                return null;
            }
            catch (Exception ex)
            {
                WebPartUtility.m_Log.Error(string.Format("Update Uss data to sql server database error ,with error message [{0}]", ex.ToString()));
            }

            return null;
        }

        /// <summary>
        /// Same flow as UpdateUSSDatabase, but calls exportContentContributorsWP. The caller gets
        /// null in every case and can learn about failures only from the log.
        /// </summary>
        private USS_Response UpdateCCDatabase(AveMessageNode request)
        {
            try
            {
                string message = new AveMessageNode(RequestConst.REQUEST)
                    .AddSubNode(new AveMessageNode(RequestConst.CLIENT_WEBPART_REQUEST)
                    .AddAttribute(RequestConst.CLASS_NAME, "com.ralmeno.zeus.report.service.impl.usageanalytics.user.UserStorageSizeServiceImpl")
                    .AddAttribute(RequestConst.METHOD_NAME, "exportContentContributorsWP")
                    .AddAttribute(RequestConst.SESSION_ID, request.Attributes["sessionID"])
                    ).ToString();
                string responseStr = ReportCenterMessage.GetResponseMessage(message);
                if (!String.IsNullOrEmpty(responseStr))
                {
                    WebPartUtility.m_Log.Info("update cc data to sql server database information: docave return string value is not null");
                }
                else
                {
                    WebPartUtility.m_Log.Info("update cc data to sql server database information: docave return string value is null");
                }

                return null;
            }
            catch (Exception ex)
            {
                WebPartUtility.m_Log.Error(string.Format("Update cc data to sql server database error ,with error message [{0}]", ex.ToString()));
            }
            return null;
        }

        /// <summary>
        /// Builds an Arguments node with one list-typed Argument holding a DTO for each entry of
        /// WebPartUtility.USSChartDataList. Each DTO carries the user, size, site URL, alert time,
        /// list index and database name. Numeric fields are sent as their ToString text, with the
        /// type named next to them. An empty list yields an Argument with no children.
        /// </summary>
        private AveMessageNode GetUpdateUssDatabaseArguments()
        {
            AveMessageNode argsNode = new AveMessageNode("Arguments");
            AveMessageNode argNode = new AveMessageNode("Argument")
                .AddAttribute("type", RequestConst.REMOTING_RESULT_TYPE_JAVE_LANG_LIST_NAME);
            foreach (USS_ChartData data in WebPartUtility.USSChartDataList)
            {
                argNode.AddSubNode(
              new AveMessageNode(RequestConst.REMOTING_DTO_NAME).AddAttribute(RequestConst.TYPE, "com.ralmeno.zeus.rpc.dto.UserStorageSizeDto")
              .AddSubNode(new AveMessageNode(RequestConst.REMOTING_DTO_NAME).AddAttribute(RequestConst.TYPE, RequestConst.STRING_TYPE).
                  AddAttribute(RequestConst.NAME, "userName").AddAttribute(RequestConst.VALUE, data.User))
              .AddSubNode(new AveMessageNode(RequestConst.REMOTING_DTO_NAME).AddAttribute(RequestConst.TYPE, "long").
                  AddAttribute(RequestConst.NAME, "storageSize").AddAttribute(RequestConst.VALUE, data.Size.ToString()))
              .AddSubNode(new AveMessageNode(RequestConst.REMOTING_DTO_NAME).AddAttribute(RequestConst.TYPE, RequestConst.STRING_TYPE).
                  AddAttribute(RequestConst.NAME, "siteUrl").AddAttribute(RequestConst.VALUE, data.Url))
              .AddSubNode(new AveMessageNode(RequestConst.REMOTING_DTO_NAME).AddAttribute(RequestConst.TYPE, "long").
                  AddAttribute(RequestConst.NAME, "alertTime").AddAttribute(RequestConst.VALUE, data.AlertTime.ToString()))
                        .AddSubNode(new AveMessageNode(RequestConst.REMOTING_DTO_NAME).AddAttribute(RequestConst.TYPE, "int").
                  AddAttribute(RequestConst.NAME, "indexInList").AddAttribute(RequestConst.VALUE, data.IndexInList.ToString()))
                       .AddSubNode(new AveMessageNode(RequestConst.REMOTING_DTO_NAME).AddAttribute(RequestConst.TYPE, RequestConst.STRING_TYPE).
                  AddAttribute(RequestConst.NAME, "String ").AddAttribute(RequestConst.VALUE, data.DbName))
              );
        }
            argsNode.AddSubNode(argNode);
            return argsNode;
        }


        #region Get All Data
        /// <summary>
        /// Fills the response with the localized strings the client needs, keyed by short
        /// client-side names. The passed object is updated in place and the reference itself is not
        /// replaced. A new dictionary replaces any earlier ResourceData. Dictionary.Add throws on a
        /// repeated key, so each key added below must stay unique. ResourceManager.GetString
        /// returns null for a missing resource name, and that null is stored as is.
        /// </summary>
        private void GetAllResources(ref USS_Response res)
        {
            // In site-collection-only mode the current web info is attached, fetched with argument
            // 0, the same value GetOnePageTree sends for page 0. This reads mServerInfo, so
            // GetAllProfiles must already have set it.
            if (ReportCenterMessage.mServerInfo.WebPartMode == "ONLY_SITE_COLLECTION")
            {
                res.WebPartCurrentInfo = res.WebPartCurrentInfo = ReportCenterMessage.GetCurrentWebInfo(0);
            }
            res.ResourceData = new Dictionary<string, string>();
            res.ResourceData.Add("tUsername", resourceMgr.GetString("uss_table_username"));
            res.ResourceData.Add("tSize", resourceMgr.GetString("uss_table_size"));
            res.ResourceData.Add("tSiteurl", resourceMgr.GetString("uss_table_siteurl"));
            res.ResourceData.Add("hTitle", resourceMgr.GetString("uss_h_title"));
            res.ResourceData.Add("vTitle", resourceMgr.GetString("uss_v_title"));
            res.ResourceData.Add("topTitle", resourceMgr.GetString("uss_userstorage"));
            res.ResourceData.Add("nodawp", resourceMgr.GetString("com_all_no_dawp"));
            res.ResourceData.Add("nodata", resourceMgr.GetString("com_all_no_data"));
            res.ResourceData.Add("details", resourceMgr.GetString("com_all_details"));
            res.ResourceData.Add("detailof", resourceMgr.GetString("com_all_table_of"));
            res.ResourceData.Add("pages", resourceMgr.GetString("com_all_table_pages"));
            res.ResourceData.Add("items", resourceMgr.GetString("com_all_items"));
            res.ResourceData.Add("loading", resourceMgr.GetString("com_all_loading"));
            res.ResourceData.Add("selectone", resourceMgr.GetString("com_all_selectone"));
            res.ResourceData.Add("selectall", resourceMgr.GetString("com_all_selectall"));
            res.ResourceData.Add("ok", resourceMgr.GetString("com_all_ok"));
            res.ResourceData.Add("cancel", resourceMgr.GetString("com_all_cancel"));
            res.ResourceData.Add("from", resourceMgr.GetString("com_all_from"));
            res.ResourceData.Add("to", resourceMgr.GetString("com_all_to"));
            res.ResourceData.Add("type", resourceMgr.GetString("com_all_type"));
            res.ResourceData.Add("usersString", resourceMgr.GetString("mau_h_title"));
            res.ResourceData.Add("cc_siteCollection", resourceMgr.GetString("uss_cc_siteCollectionStr"));
            res.ResourceData.Add("cc_total", resourceMgr.GetString("uss_cc_totalStr"));
            res.ResourceData.Add("cc_numberOfCon", resourceMgr.GetString("uss_cc_numberOfContributorsStr"));
            res.ResourceData.Add("cc_amountOfLibrary", resourceMgr.GetString("uss_cc_amountOfContentInLibrariesStr"));
            res.ResourceData.Add("cc_amountOfList", resourceMgr.GetString("uss_cc_amountOfContentInListsStr"));
            res.ResourceData.Add("cc_amountOfBoard", resourceMgr.GetString("uss_cc_amountOfContentInBoardsStr"));
            res.ResourceData.Add("cc_order", resourceMgr.GetString("uss_cc_orderStr"));
            res.ResourceData.Add("cc_userName", resourceMgr.GetString("uss_cc_userNameStr"));
            res.ResourceData.Add("cc_countOfContent", resourceMgr.GetString("uss_cc_countOfContentStr"));
            res.ResourceData.Add("cc_topForLibrary", resourceMgr.GetString("uss_cc_topForLibraryStr"));
            res.ResourceData.Add("cc_topForList", resourceMgr.GetString("uss_cc_topForListStr"));
            res.ResourceData.Add("cc_topForBoard", resourceMgr.GetString("uss_cc_topForBoardStr"));
            res.ResourceData.Add("cc_mostLibrary", resourceMgr.GetString("uss_cc_mostContentLibraryStr"));
            res.ResourceData.Add("cc_mostList", resourceMgr.GetString("uss_cc_mostContentListStr"));
            res.ResourceData.Add("cc_mostBoard", resourceMgr.GetString("uss_cc_mostContentBoardStr"));
            res.ResourceData.Add("CommonAxisAlert1String", resourceMgr.GetString("CommonAxisAlert1String"));
            res.ResourceData.Add("CommonAxisAlert2String", resourceMgr.GetString("CommonAxisAlert2String"));
            // Month names, two-letter weekday names and time units, keyed in English and valued in
            // the language chosen in OnInit.
            res.ResourceData.Add("January", resourceMgr.GetString("com_all_january"));
            res.ResourceData.Add("February", resourceMgr.GetString("com_all_february"));
            res.ResourceData.Add("March", resourceMgr.GetString("com_all_march"));
            res.ResourceData.Add("April", resourceMgr.GetString("com_all_april"));
            res.ResourceData.Add("May", resourceMgr.GetString("com_all_may"));
            res.ResourceData.Add("June", resourceMgr.GetString("com_all_june"));
            res.ResourceData.Add("July", resourceMgr.GetString("com_all_july"));
            res.ResourceData.Add("August", resourceMgr.GetString("com_all_august"));
            res.ResourceData.Add("September", resourceMgr.GetString("com_all_september"));
            res.ResourceData.Add("October", resourceMgr.GetString("com_all_october"));
            res.ResourceData.Add("November", resourceMgr.GetString("com_all_november"));
            res.ResourceData.Add("December", resourceMgr.GetString("com_all_december"));
            res.ResourceData.Add("Su", resourceMgr.GetString("com_all_su"));
            res.ResourceData.Add("Mo", resourceMgr.GetString("com_all_mo"));
            res.ResourceData.Add("Tu", resourceMgr.GetString("com_all_tu"));
            res.ResourceData.Add("We", resourceMgr.GetString("com_all_we"));
            res.ResourceData.Add("Th", resourceMgr.GetString("com_all_th"));
            res.ResourceData.Add("Fr", resourceMgr.GetString("com_all_fr"));
            res.ResourceData.Add("Sa", resourceMgr.GetString("com_all_sa"));
            res.ResourceData.Add("showcalendar", resourceMgr.GetString("com_all_showcalendar"));
            res.ResourceData.Add("Second", resourceMgr.GetString("com_title_second"));
            res.ResourceData.Add("Minute", resourceMgr.GetString("com_title_minute"));
            res.ResourceData.Add("Hour", resourceMgr.GetString("p_t_a_hour"));
        }

        /// <summary>
        /// Handles the first data request. It reloads the server info into
        /// ReportCenterMessage.mServerInfo, then branches on WebPartMode. Security_Trimming defers
        /// to GetSTProfiles. ONLY_SITE_COLLECTION records the site URL and returns the resource
        /// strings without asking the service for profiles. Any other mode calls getAllProfilesWP
        /// with the request's rcType.
        /// </summary>
        private USS_Response GetAllProfiles(AveMessageNode request)
        {

            // Refreshed on every profile load, so a mode change on the server takes effect at the
            // next profile request.
            ReportCenterMessage.mServerInfo = ReportCenterMessage.GetServerPortAndName();
            if (ReportCenterMessage.mServerInfo.WebPartMode == "Security_Trimming")
            {
                return GetSTProfiles(request);
            }

            if (ReportCenterMessage.mServerInfo.WebPartMode == "ONLY_SITE_COLLECTION")
            {
                // Reads the site collection URL under elevated privileges and keeps it in
                // ReportCenterMessage.SiteUrl. GetTreeLineChartData and GetCurrentContributorsData
                // later send it as fullpath.
                SPSecurity.RunWithElevatedPrivileges(delegate()
                 {
                     SPSite currentSite = SPContext.Current.Site;
                     {
                         String siteUrl = currentSite.Url;               
                         
                        ReportCenterMessage.SiteUrl = siteUrl;
                     }                 
                 });

                USS_Response res = new USS_Response();
                GetAllResources(ref res);
                res.NorreZoReportServer = ReportCenterMessage.mServerInfo;
                // Labels the response AllProfiles, the same data type the failure path below uses.
                res.DataType = "AllProfiles";
                return res;
            }

            try
            {
                string message = new AveMessageNode("Request")
                .AddSubNode(new AveMessageNode("ClientWebPartRequest")
                .AddAttribute("className", "com.ralmeno.zeus.report.service.impl.usageanalytics.user.UserStorageSizeServiceImpl")
                .AddAttribute("methodName", "getAllProfilesWP")
                .AddAttribute("sessionId", "")
                .AddSubNode(new AveMessageNode("Arguments")
                .AddSubNode(new AveMessageNode("Argument")
                .AddAttribute("type", "int")
                .AddAttribute("value", request.Attributes["rcType"])))).ToString();

                string responseStr = ReportCenterMessage.GetResponseMessage(message);

                // The payload sits two levels below the reply's root. A reply without those child
                // nodes throws, and the catch below handles it.
                AveMessageNode responseNode = AveMessageNode.FromXmlString(responseStr);
                responseNode = responseNode.ChildNodes[0].ChildNodes[0];
                // Converts the unwrapped node into profile data, then adds the resource strings
                // and server info the client also needs.
                USS_Response res = WebPartMsgControler.GetResponseUSSProfiles(responseNode);
                GetAllResources(ref res);
                res.NorreZoReportServer = ReportCenterMessage.mServerInfo;
                return res;
            }
            catch
            {
                // On any failure, including an unreachable service or a malformed reply, the
                // client still gets an AllProfiles response. It carries the server info but no
                // profiles and no resource strings.
                USS_Response res = new USS_Response();
                res.DataType = "AllProfiles";
                res.NorreZoReportServer = ReportCenterMessage.mServerInfo;
                return res;
            }
        }

        /// <summary>
        /// Builds a user and group identity for a security-trimmed profile query and sends it to
        /// getSTProfilesWithUser, together with the URL and rcType. Groups are joined into one
        /// semicolon-separated string. Unlike GetAllProfiles, this stores the current web's URL,
        /// not the site collection's, in SiteUrl.
        /// </summary>
        private USS_Response GetSTProfiles(AveMessageNode request)
        {
            SPUser spUser = ReportCenterMessage.GetSharePointUser;
            string groups = string.Empty;

            SPSite site = SPContext.Current.Site;

            SPWeb rootWeb = site.RootWeb;
            // When the root web's current user is a site admin, the group list is built from the
            // groups of every site admin who belongs to any root web group, not from the user's
            // own groups. Nothing removes repeats, so a group reached through several admins or
            // memberships appears more than once.
            if (rootWeb.CurrentUser.IsSiteAdmin)
            {
                foreach (SPGroup g in rootWeb.Groups)
                {
                    foreach (SPUser user in g.Users)
                    {
                        if (user.IsSiteAdmin)
                        {
                            foreach (SPGroup item in user.Groups)
                            {
                                groups = groups + item.Name + ";";
                            }
                        }
                    }
                }
            }
            else
            {
                foreach (SPGroup item in spUser.Groups)
                {
                    groups = groups + item.Name + ";";
                }
            }
            // For the system account the application pool user name is appended after the trailing
            // separator. For example, "Owners;Members;" becomes "Owners;Members;" followed by that
            // name, and an empty group list gives just the name.
            if (spUser.LoginName == "SHAREPOINT\\system")
            {
                groups += SPContext.Current.Web.Site.WebApplication.ApplicationPool.Username;
            }
            else
            {
                // Otherwise the trailing separator is dropped, so "Owners;Members;" becomes
                // "Owners;Members". Every non-empty list built above ends in ';', and an empty
                // list stays empty.
                if (groups != "" && groups.IndexOf(";") > -1)
                {
                    groups = groups.Substring(0, groups.Length - 1);
                }
            }


            // The URL is read under elevated privileges and stored in the shared SiteUrl before
            // the message is built, because the url DTO below takes its value from there.
            SPSecurity.RunWithElevatedPrivileges(delegate()
            {
                SPWeb currentWeb = SPContext.Current.Web;
                {
                    String siteUrl = currentWeb.Url;

                    ReportCenterMessage.SiteUrl = siteUrl;
                }
            });

            try
            {
                string message = new AveMessageNode("Request")
                .AddSubNode(new AveMessageNode("ClientWebPartRequest")
                .AddAttribute("className", "com.ralmeno.zeus.report.service.impl.securitytrimming.SecurityTrimmingProfileServiceImpl")
                .AddAttribute("methodName", "getSTProfilesWithUser")
                .AddAttribute("sessionId", "")
                .AddSubNode(new AveMessageNode("Arguments")
                .AddSubNode(new AveMessageNode("Argument")
                .AddAttribute("type", "com.ralmeno.zeus.rpc.dto.reportcenter.securitytrimming.ProfileRequestDto")
                .AddSubNode(new AveMessageNode("RemotingDto")
                .AddAttribute("name", "url")
                .AddAttribute("value", ReportCenterMessage.SiteUrl)
                .AddAttribute("type", "String"))
                .AddSubNode(new AveMessageNode("RemotingDto")
                .AddAttribute("name", "user")
                .AddAttribute("value", spUser.LoginName)
                .AddAttribute("type", "String"))
                .AddSubNode(new AveMessageNode("RemotingDto")
                .AddAttribute("name", "group")
                .AddAttribute("value", groups)
                .AddAttribute("type", "String"))
                .AddSubNode(new AveMessageNode("RemotingDto")
                .AddAttribute("name", "type")
                .AddAttribute("value", request.Attributes["rcType"])
                .AddAttribute("type", "int"))))).ToString();

                string responseStr = ReportCenterMessage.GetResponseMessage(message);

                AveMessageNode responseNode = AveMessageNode.FromXmlString(responseStr);
                responseNode = responseNode.ChildNodes[0].ChildNodes[0];
                USS_Response res = WebPartMsgControler.GetResponseUSSProfiles(responseNode);
                GetAllResources(ref res);
                res.NorreZoReportServer = ReportCenterMessage.mServerInfo;
                return res;
            }
            catch
            {
                // Any failure yields an AllProfiles response with server info only, as in
                // GetAllProfiles.
                USS_Response res = new USS_Response();
                res.DataType = "AllProfiles";
                res.NorreZoReportServer = ReportCenterMessage.mServerInfo;
                return res;
            }
        }

        /// <summary>
        /// Requests user storage sizes for the chosen node and user profiles. sortOrder is passed
        /// through as the raw attribute text and typed int for the service. Any failure, including
        /// a reply missing the two nested child levels, returns null. GetTreeLineChartData instead
        /// returns an empty response.
        /// </summary>
        private USS_Response GetAllLineChartData(AveMessageNode request)
        {
            try
            {
                string message = new AveMessageNode("Request")
                .AddSubNode(new AveMessageNode("ClientWebPartRequest")
                .AddAttribute("className", "com.ralmeno.zeus.report.service.impl.usageanalytics.user.UserStorageSizeServiceImpl")
                .AddAttribute("methodName", "getUserStorageSizeWP")
                .AddAttribute("sessionId", request.Attributes["sessionID"])
                .AddSubNode(new AveMessageNode("Arguments")
                .AddSubNode(new AveMessageNode("Argument")
                .AddAttribute("type", "com.ralmeno.zeus.rpc.dto.UserStorageWPParamDto")
                .AddSubNode(new AveMessageNode("RemotingDto")
                .AddAttribute("name", "nodeProfileId")
                .AddAttribute("value", request.Attributes["nodeProfileId"])
                .AddAttribute("type", "String"))
                .AddSubNode(new AveMessageNode("RemotingDto")
                .AddAttribute("name", "userProfileId")
                .AddAttribute("value", request.Attributes["userProfileId"])
                .AddAttribute("type", "String"))
                                    .AddSubNode(new AveMessageNode("RemotingDto")
                .AddAttribute("name", "sortOrder")
                .AddAttribute("value", request.Attributes["sortOrder"])
                .AddAttribute("type", "int"))))).ToString();

                string responseStr = ReportCenterMessage.GetResponseMessage(message);
                AveMessageNode responseNode = AveMessageNode.FromXmlString(responseStr);
                responseNode = responseNode.ChildNodes[0].ChildNodes[0];

                USS_Response res = WebPartMsgControler.GetResponseUSSLineChartData(responseNode);
                return res;
            }
            catch
            {
                return null;
            }
        }

        /// <summary>
        /// Line chart request for the location-based view. Instead of profile IDs it sends the
        /// agent ID and site URL stored during profile loading, the sort order and the chosen
        /// locations. Failure yields an empty response typed AllLineChartData rather than null.
        /// </summary>
        private USS_Response GetTreeLineChartData(AveMessageNode request)
        {
            USS_Response res;

            try
            {
                string locations = request.Attributes["locations"];
                // The comma-separated locations become one String DTO each inside a java.util.List
                // DTO; for example, "a,b" gives two entries. An empty attribute gives one entry
                // with an empty value, and a missing attribute throws into the catch.
                string[] arraLocations = locations.Split(new char[] { ',' });
                AveMessageNode locationsNode = new AveMessageNode("RemotingDto").AddAttribute("name", "locations").AddAttribute("type", "java.util.List");
                for (int i = 0; i < arraLocations.Length; i++)
                {
                    locationsNode.AddSubNode(new AveMessageNode("RemotingDto").AddAttribute("type", "String").AddAttribute("value", arraLocations[i]));
                }
                string message = new AveMessageNode("Request")
                    .AddSubNode(new AveMessageNode("ClientWebPartRequest")
                    .AddAttribute("className", "com.ralmeno.zeus.report.service.impl.usageanalytics.user.UserStorageSizeServiceImpl")
                    .AddAttribute("methodName", "getWebpartDataByFarmName")
                    .AddAttribute("sessionId", request.Attributes["sessionID"])
                    .AddSubNode(new AveMessageNode("Arguments")
                    .AddSubNode(new AveMessageNode("Argument")
                    .AddAttribute("type", "com.ralmeno.zeus.rpc.dto.WebPartRequestOnlySiteCollection")
                    .AddSubNode(new AveMessageNode("RemotingDto")
                    .AddAttribute("name", "agentId")
                    .AddAttribute("value", ReportCenterMessage.mServerInfo.AgentId)
                    .AddAttribute("type", "String"))
                    .AddSubNode(new AveMessageNode("RemotingDto")
                    .AddAttribute("name", "fullpath")
                    .AddAttribute("value", ReportCenterMessage.SiteUrl)
                    .AddAttribute("type", "String"))
                                        .AddSubNode(new AveMessageNode("RemotingDto")
                    .AddAttribute("name", "sortOrder")
                    .AddAttribute("value", request.Attributes["sortOrder"])
                    .AddAttribute("type", "int"))
                                        .AddSubNode(locationsNode)

                    ))).ToString();

                string responseStr = ReportCenterMessage.GetResponseMessage(message);
                AveMessageNode responseNode = AveMessageNode.FromXmlString(responseStr);
                responseNode = responseNode.ChildNodes[0].ChildNodes[0];

                res = WebPartMsgControler.GetResponseUSSLineChartData(responseNode);
            }
            catch (System.Exception)
            {
                res = new USS_Response();
                res.DataType = "AllLineChartData";
            }
            return res;
        }

        /// <summary>
        /// Fetches one page of current web info for the scope tree. The page number is multiplied
        /// by 5 before the call, so page 0 sends 0 and page 3 sends 15. A missing or non-numeric
        /// currentPage makes int.Parse throw. The catch rethrows, so the exception passes through
        /// GetCallBackMessage to its caller.
        /// </summary>
        private USS_Response GetOnePageTree(AveMessageNode request)
        {
            USS_Response res = new USS_Response();
            try
            {
                res.DataType = "SetOnePageTree";
                int currentPage = int.Parse(request.Attributes["currentPage"]) * 5;
                res.WebPartCurrentInfo = ReportCenterMessage.GetCurrentWebInfo(currentPage);
            }
            catch (System.Exception)
            {
                throw;
            }
            return res;
        }

        /// <summary>
        /// Contributors request for site-collection-only mode. It sends the agent ID, site URL,
        /// time range, top counts per category, a title and the locations list to
        /// getWPContentContributorsDataOnlyOneself, and returns null on any failure.
        /// </summary>
        private USS_Response GetCurrentContributorsData(AveMessageNode request)
        {

            try
            {

                string title = "";

                // The title is the last URL segment when the URL contains /sites/; a URL ending in
                // /sites/team gives team. A trailing slash gives an empty title, and a URL without
                // /sites/ sends an empty title. A null SiteUrl throws into the catch.
                if (ReportCenterMessage.SiteUrl.IndexOf("/sites/") > -1)
                {
                    title = ReportCenterMessage.SiteUrl.Substring(ReportCenterMessage.SiteUrl.LastIndexOf('/') + 1);
                }

                // Locations are split and wrapped exactly as in GetTreeLineChartData, one String
                // DTO for each comma-separated value.
                string locations = request.Attributes["locations"];
                string[] arraLocations = locations.Split(new char[] { ',' });
                AveMessageNode locationsNode = new AveMessageNode("RemotingDto").AddAttribute("name", "locations").AddAttribute("type", "java.util.List");
                for (int i = 0; i < arraLocations.Length; i++)
                {
                    locationsNode.AddSubNode(new AveMessageNode("RemotingDto").AddAttribute("type", "String").AddAttribute("value", arraLocations[i]));
                }
                string message = new AveMessageNode("Request")
                    .AddSubNode(new AveMessageNode("ClientWebPartRequest")
                    .AddAttribute("className", "com.ralmeno.zeus.report.service.impl.usageanalytics.user.UserStorageSizeServiceImpl")
                    .AddAttribute("methodName", "getWPContentContributorsDataOnlyOneself")
                    .AddAttribute("sessionId", request.Attributes["sessionID"])
                    .AddSubNode(new AveMessageNode("Arguments")
                    .AddSubNode(new AveMessageNode("Argument")
                    .AddAttribute("type", "com.ralmeno.zeus.rpc.dto.WebPartRequestOnlySiteCollection")
                    .AddSubNode(new AveMessageNode("RemotingDto")
                    .AddAttribute("name", "agentId")
                    .AddAttribute("value", ReportCenterMessage.mServerInfo.AgentId)
                    .AddAttribute("type", "String"))
                    .AddSubNode(new AveMessageNode("RemotingDto")
                    .AddAttribute("name", "fullpath")
                    .AddAttribute("value", ReportCenterMessage.SiteUrl)
                    .AddAttribute("type", "String"))
                                       .AddSubNode(new AveMessageNode("RemotingDto")
                    .AddAttribute("name", "startTime")
                    .AddAttribute("value", request.Attributes["startTime"])
                    .AddAttribute("type", "String"))
                                        .AddSubNode(new AveMessageNode("RemotingDto")
                    .AddAttribute("name", "endTime")
                    .AddAttribute("value", request.Attributes["endTime"])
                    .AddAttribute("type", "String"))
                                                    .AddSubNode(new AveMessageNode("RemotingDto")
                    .AddAttribute("name", "topLibraryCount")
                    .AddAttribute("value", request.Attributes["topLibraryCount"])
                    .AddAttribute("type", "int"))
                                                                        .AddSubNode(new AveMessageNode("RemotingDto")
                    .AddAttribute("name", "topListCount")
                    .AddAttribute("value", request.Attributes["topListCount"])
                    .AddAttribute("type", "int"))
                                                                            .AddSubNode(new AveMessageNode("RemotingDto")
                    .AddAttribute("name", "topBoardCount")
                    .AddAttribute("value", request.Attributes["topBoardCount"])
                    .AddAttribute("type", "int"))
                                                                                .AddSubNode(new AveMessageNode("RemotingDto")
                    .AddAttribute("name", "title")
                    .AddAttribute("value", title)
                    .AddAttribute("type", "String"))
                                        .AddSubNode(locationsNode)
                    )
                    )
                    ).ToString();

                string responseStr = ReportCenterMessage.GetResponseMessage(message);
                // The full raw reply is written to the log at warning level before it is parsed.
                WebPartUtility.m_Log.Warn("current content contributors reponse-->" + responseStr);
                AveMessageNode responseNode = AveMessageNode.FromXmlString(responseStr);
                responseNode = responseNode.ChildNodes[0].ChildNodes[0];

                USS_Response res = WebPartMsgControler.GetResponseUSSContributorsData(responseNode);
                return res;
            }
            catch
            {
                return null;
            }
        }

        /// <summary>
        /// Picks the contributors query by mode. Site-collection-only mode delegates to
        /// GetCurrentContributorsData. Other modes send the profile IDs, time range and
        /// per-category top counts to getContentContributorsWP. A failure returns null, which
        /// GetCallBackMessage passes straight back.
        /// </summary>
        private USS_Response GetAllContributorsData(AveMessageNode request)
        {
            // Reads the mode stored by the most recent GetAllProfiles call rather than fetching it
            // again.
            if (ReportCenterMessage.mServerInfo.WebPartMode == "ONLY_SITE_COLLECTION")
            {
                return GetCurrentContributorsData(request);
            }
            try
            {
                string message = new AveMessageNode("Request")
                .AddSubNode(new AveMessageNode("ClientWebPartRequest")
                .AddAttribute("className", "com.ralmeno.zeus.report.service.impl.usageanalytics.user.UserStorageSizeServiceImpl")
                .AddAttribute("methodName", "getContentContributorsWP")
                .AddAttribute("sessionId", request.Attributes["sessionID"])
                .AddSubNode(new AveMessageNode("Arguments")
                .AddSubNode(new AveMessageNode("Argument")
                .AddAttribute("type", "com.ralmeno.zeus.rpc.dto.UserStorageWPParamDto")
                .AddSubNode(new AveMessageNode("RemotingDto")
                .AddAttribute("name", "nodeProfileId")
                .AddAttribute("value", request.Attributes["nodeProfileId"])
                .AddAttribute("type", "String"))
                .AddSubNode(new AveMessageNode("RemotingDto")
                .AddAttribute("name", "userProfileId")
                .AddAttribute("value", request.Attributes["userProfileId"])
                .AddAttribute("type", "String"))
                .AddSubNode(new AveMessageNode("RemotingDto")
                .AddAttribute("name", "startTime")
                .AddAttribute("value", request.Attributes["startTime"])
                .AddAttribute("type", "String"))
                .AddSubNode(new AveMessageNode("RemotingDto")
                .AddAttribute("name", "endTime")
                .AddAttribute("value", request.Attributes["endTime"])
                .AddAttribute("type", "String"))
                .AddSubNode(new AveMessageNode("RemotingDto")
                .AddAttribute("name", "topLibraryCount")
                .AddAttribute("value", request.Attributes["topLibraryCount"])
                .AddAttribute("type", "int"))
                .AddSubNode(new AveMessageNode("RemotingDto")
                .AddAttribute("name", "topListCount")
                .AddAttribute("value", request.Attributes["topListCount"])
                .AddAttribute("type", "int"))
                .AddSubNode(new AveMessageNode("RemotingDto")
                .AddAttribute("name", "topBoardCount")
                .AddAttribute("value", request.Attributes["topBoardCount"])
                .AddAttribute("type", "int")))))
                .ToString();

                string responseStr = ReportCenterMessage.GetResponseMessage(message);
                // As in GetCurrentContributorsData, the raw reply is logged at warning level
                // before the two-level unwrap below.
                WebPartUtility.m_Log.Warn("content contributors reponse-->" + responseStr);
                AveMessageNode responseNode = AveMessageNode.FromXmlString(responseStr);
                responseNode = responseNode.ChildNodes[0].ChildNodes[0];

                USS_Response res = WebPartMsgControler.GetResponseUSSContributorsData(responseNode);
                return res;
            }
            catch
            {
                return null;
            }
        }
        #endregion
    }
}

/*
 * Renders a most-active-users report web part and answers its client callbacks. OnInit subscribes
 * Page_Onload, picks a resource set and adds stylesheet and script tags to the page header.
 * Page_Onload creates a new session ID and acts on posted form fields for a database update or a
 * data-sheet export. RenderContents then writes that ID, the language, a chart iframe and an
 * onload hook into the page. GetCallBackMessage parses an XML request and dispatches on its
 * requestType. Each handler builds an XML node tree naming a server class and method, sends it
 * through ReportCenterMessage.GetResponseMessage, and converts the first grandchild of the reply
 * through WebPartMsgControler.
 */
using System;
using System.Web;
using System.Collections.Generic;
using System.Web.UI;
using System.Web.UI.WebControls;
using Microsoft.SharePoint;
using System.Web.UI.WebControls.WebParts;
using System.Text;
using System.Resources;
using System.Runtime.InteropServices;
using ElsaRio;
using JalnoRia;
using System.Web.Security;
namespace ElsaRio
{    
    [Guid("462e7bad-68c4-4b36-a8fd-85f155a9061f")]
    public class MostActiveWebpart : GaldaLorWebPartBase
    {
        /// <summary>
        /// Assigned once in OnInit and read by GetAllProfiles, so profile loading depends on OnInit
        /// having already run for this instance.
        /// </summary>
        private ResourceManager resourceMgr;
        private LiteralControl mJsCssFiles;
        /// <summary>
        /// Set in Page_Onload and written into client script by RenderContents. The callback
        /// handlers read the sessionID attribute of the incoming message, not this field.
        /// </summary>
        private string sessionID;

        /// <summary>
        /// Order matters here: base initialization runs first, then the Load handler is attached,
        /// so Page_Onload fires during this request's Load phase and before RenderContents.
        /// </summary>
        protected override void OnInit(EventArgs e)
        {
            base.OnInit(e);
            this.Page.Load += new EventHandler(Page_Onload);
            this.ExportMode = WebPartExportMode.All;
            // The resource set is chosen once per instance, from the SharePoint language at init
            // time.
            resourceMgr = GetResourceManager();
            // A single literal holds all the link and script tags. They reach the header in
            // exactly the order they are concatenated here.
            mJsCssFiles = new LiteralControl(
                 WebPartUtility.LinkCss("ReportCenterMain.css")
                + WebPartUtility.LinkCss("AUI/css/AUICoreBlue.css")
                + WebPartUtility.LinkJavaScript("Client/scripts/RC/ClientCore_DropList.js")
                + WebPartUtility.LinkJavaScript("Client/scripts/RC/MAU_ClientCore_C.js") 
                + WebPartUtility.LinkJavaScript("Client/scripts/RC/AveDragObj.js")
                + WebPartUtility.LinkJavaScript("Client/scripts/RC/ExportGraphic.js")
                + WebPartUtility.LinkJavaScript("Client/scripts/RC/ExportDataSheet.js")
                + WebPartUtility.LinkJavaScript("AUI/lib/AUICore.js")
                + WebPartUtility.LinkJavaScript("AUI/lib/AUI_UI.js"));
            // Page.Header is null when the page's head element lacks runat="server". In that case
            // this Add throws.
            this.Page.Header.Controls.Add(mJsCssFiles);
        }

        #region RenderContents
        /// <summary>
        /// Chooses the localized string source. A SharePoint language ID of 1041 selects the
        /// Resource_jp type; any other value, including 0, falls back to Resource_en_us.
        /// </summary>
        private ResourceManager GetResourceManager()
        {
            uint localeID = WebPartUtility.SPLanguage;
            if (localeID == 1041)
            {
                return new ResourceManager(typeof(LanguageResources.Resource_jp));
            }
            else
                return new ResourceManager(typeof(LanguageResources.Resource_en_us));
        }
        /// <summary>
        /// Writes two script globals, languageNumber and sessionID, for the client code. The
        /// sessionID value is the one generated in Page_Onload earlier in the same request.
        /// </summary>
        protected override void RenderContents(HtmlTextWriter writer)
        {
            writer.Write("<script>var languageNumber = '" + WebPartUtility.Language.ToString() + "';var sessionID = '" + sessionID + "'</script>");
            writer.Write("<div id=\"mostActive\" style='margin-top:7px;'>");
            // The chart itself lives in a separate layouts page loaded in a fixed 600 by 410 pixel
            // frame. This web part only hosts it.
            writer.Write(" <iframe name=\"mostActiveChart\" src=\"/_layouts/RalmeNo/ReportCenter/infrastructure/realtimemonitor/MostActive/MostActiveBarChart.aspx\" scrolling='no' frameBorder=\"0\" width=\"600px\" height=\"410px\"></iframe>");
            writer.Write("</div>");
            // Passes this control's UniqueID to MAU_Init_Main once the browser window has loaded.
            writer.Write("<script language='javascript'>window.onload=function(){MAU_Init_Main(\"" + this.UniqueID + "\");}</script>");
            // Base rendering runs after the custom markup, so any child output appears below the
            // chart container.
            base.RenderContents(writer);
        }
        #endregion

        #region private method
        /// <summary>
        /// Runs on every load, postbacks included, so the session ID changes with each request.
        /// </summary>
        private void Page_Onload(object sender, EventArgs e)
        { 
            sessionID = Guid.NewGuid().ToString();
            // The update and export checks are independent. A post carrying both fields runs the
            // database update first and then the export.
            if (!string.IsNullOrEmpty(Page.Request.Form[RequestConst.UPDATE_DATABASE_STRING]))
            {
                // The response returned by GetCallBackMessage is not used on this path.
                GetCallBackMessage(Page.Request.Form[RequestConst.UPDATE_DATABASE_STRING]);
            }
            if (!string.IsNullOrEmpty(Page.Request.Form[RequestConst.EXPORT_TYPE_STRING]))
            {
                // Hands the raw Response to the export helper along with the posted export type
                // and the most-active-users report constant.
                WebPartUtility.ExportToDataSheet(Page.Response, Page.Request.Form[RequestConst.EXPORT_TYPE_STRING], RequestConst.NORREZO_REPORT_RDL_MOST_ACTIVE_USERS);
            }
        }

        #region CALLBACK METHOD
        /// <summary>
        /// Dispatches on the requestType attribute; an unmatched value returns null.
        /// WebPartUtility.m_IsFristTime is reached through the type name, so it is static and
        /// shared by every instance and request in the application domain. Only MAU_LoadProfiles
        /// sets it true, the line-chart and user-detail requests set it false, and the database
        /// update leaves it unchanged.
        /// </summary>
        public MAU_Response GetCallBackMessage(string arg)
        {   
            AveMessageNode node = AveMessageNode.FromXmlString(arg);
            switch (node.Attributes["requestType"])
            {
                case "MAU_LoadProfiles":
                    WebPartUtility.m_IsFristTime = true;
                    return GetAllProfiles(node);
                case "MAU_LoadLineChartData":
                    WebPartUtility.m_IsFristTime = false;
                    return GetLineCharData(node);
                case "MAU_LoadUserDetailInfo":
                    WebPartUtility.m_IsFristTime = false;
                    return GetUserDetail(node);
                case "MAU_UpdateDababase":
                    return UpdateMAUDatabase(node);
            }
            return null;
        }

        /// <summary>
        /// Sends only the session ID, with no Arguments node, and logs whether the reply string is
        /// empty. It returns null on both success and failure, so callers get no result from it.
        /// </summary>
        private MAU_Response UpdateMAUDatabase(AveMessageNode request)
        {

            try
            {
                // Node and attribute names come from RequestConst constants here, while the other
                // handlers spell their names as literals.
                string xmlRequest = new AveMessageNode(RequestConst.REQUEST)
                    .AddSubNode(new AveMessageNode(RequestConst.CLIENT_WEBPART_REQUEST)
                    .AddAttribute(RequestConst.CLASS_NAME, "com.ralmeno.zeus.report.service.impl.usageanalytics.usermostactive.UserMostActiveServiceImpl")
                    .AddAttribute(RequestConst.METHOD_NAME, "insertDataForExportWP")
                    .AddAttribute(RequestConst.SESSION_ID, request.Attributes["sessionID"])
                    ).ToString();
                string xmlResponse = ReportCenterMessage.GetResponseMessage(xmlRequest);
                if (!string.IsNullOrEmpty(xmlResponse))
                {   
                    WebPartUtility.m_Log.Info("update Most Active User data to sql server database information: docave return string value is not null");                
                }
                else
                {   
                    WebPartUtility.m_Log.Info("update Most Active User data to sql server database information: docave return string value is null");
                }
            }
            catch (Exception ex)
            {                
                // Any exception, including one thrown by the request builder, is logged with its
                // full ToString and swallowed.
                WebPartUtility.m_Log.Error(string.Format("Update Uss data to sql server database error ,with error message [{0}]", ex.ToString()));
            }
            return null;
        }

        /// <summary>
        /// Sends agentId, userProfileId and siteUrl as positional String arguments in that order,
        /// so reordering the AddSubNode calls changes what the server receives. The incoming
        /// attribute is named userId, not userProfileId.
        /// </summary>
        private MAU_Response GetUserDetail(AveMessageNode request)
        {
            try
            {
                string siteUrl = request.Attributes["siteUrl"];
                string agentId = request.Attributes["agentId"];
                string userProfileId = request.Attributes["userId"];

                string xmlRequest = new AveMessageNode("Request")
                    .AddSubNode(new AveMessageNode("ClientWebPartRequest")
                    .AddAttribute("className", "com.ralmeno.zeus.report.service.impl.usageanalytics.usermostactive.UserInfoDetailServiceImpl")
                    .AddAttribute("methodName", "getUserInfoDetailWP")
                    .AddAttribute("sessionId", request.Attributes["sessionID"])
                    .AddSubNode(new AveMessageNode("Arguments")
                        .AddSubNode(new AveMessageNode("Argument")
                        .AddAttribute("type", "String")
                        .AddAttribute("value", agentId))
                        .AddSubNode(new AveMessageNode("Argument")
                        .AddAttribute("type", "String")
                        .AddAttribute("value", userProfileId))
                        .AddSubNode(new AveMessageNode("Argument")
                        .AddAttribute("type", "String")
                        .AddAttribute("value", siteUrl))
                )).ToString();
                string xmlResponse = ReportCenterMessage.GetResponseMessage(xmlRequest);

                // The reply is unwrapped to the first child of its first child. An empty or
                // differently shaped reply throws here, and the catch turns that into null.
                AveMessageNode response = AveMessageNode.FromXmlString(xmlResponse);
                response = response.ChildNodes[0].ChildNodes[0];
                MAU_Response MAULCDResponse = WebPartMsgControler.GetUserDetail(response);
                return MAULCDResponse;
            }
            catch
            {
                return null;
            }

        }

        /// <summary>
        /// Packs six incoming attributes into one Argument of a DTO type, each as a named
        /// RemotingDto. For example, scopeProfileId, userProfileId, startTime and endTime go as
        /// String, while mode and sortOrder go as int. Values pass through as received, with no
        /// checks here.
        /// </summary>
        private MAU_Response GetLineCharData(AveMessageNode request)
        {
            try
            {  
                string xmlRequest = new AveMessageNode("Request")
                    .AddSubNode(new AveMessageNode("ClientWebPartRequest")
                    .AddAttribute("className", "com.ralmeno.zeus.report.webpart.UserMostActiveAccessPoint")
                    .AddAttribute("methodName", "getDataWP")
                    .AddAttribute("sessionId", request.Attributes["sessionID"])
                    .AddSubNode(new AveMessageNode("Arguments")
                        .AddSubNode(new AveMessageNode("Argument")
                        .AddAttribute("type", "com.ralmeno.zeus.rpc.dto.MostActiveUserWebPartParams")
                            .AddSubNode(new AveMessageNode("RemotingDto").AddAttribute("name", "scopeProfileId").AddAttribute("value", request.Attributes["scopeProfileId"]).AddAttribute("type", "String"))
                            .AddSubNode(new AveMessageNode("RemotingDto").AddAttribute("name", "userProfileId").AddAttribute("value", request.Attributes["userProfileId"]).AddAttribute("type", "String"))
                            .AddSubNode(new AveMessageNode("RemotingDto").AddAttribute("name", "startTime").AddAttribute("value", request.Attributes["startTime"]).AddAttribute("type", "String"))
                            .AddSubNode(new AveMessageNode("RemotingDto").AddAttribute("name", "endTime").AddAttribute("value", request.Attributes["endTime"]).AddAttribute("type", "String"))
                            .AddSubNode(new AveMessageNode("RemotingDto").AddAttribute("name", "mode").AddAttribute("value", request.Attributes["mode"]).AddAttribute("type", "int"))
                            .AddSubNode(new AveMessageNode("RemotingDto").AddAttribute("name", "sortOrder").AddAttribute("value", request.Attributes["sortOrder"]).AddAttribute("type", "int")))
                        )).ToString();
                string xmlResponse = ReportCenterMessage.GetResponseMessage(xmlRequest);

                AveMessageNode response = AveMessageNode.FromXmlString(xmlResponse);
                // Same unwrapping as GetUserDetail; any parse or index failure ends in the catch
                // and returns null.
                response = response.ChildNodes[0].ChildNodes[0];
                MAU_Response MAULCDResponse = WebPartMsgControler.GetResponseMAULineChartData(response);
                return MAULCDResponse;
            }
            catch
            {
                return null;
            }
        }

        /// <summary>
        /// Builds the client's localized string table and then asks the server for profiles.
        /// Dictionary.Add throws on a duplicate key, so every new entry needs a key not already
        /// used below.
        /// </summary>
        private MAU_Response GetAllProfiles(AveMessageNode request)
        {
            ReportCenterMessage.mServerInfo = ReportCenterMessage.GetServerPortAndName();
            MAU_Response response = new MAU_Response();
            response.Resources = new Dictionary<string, string>();
            // These lookups sit outside the try. ResourceManager.GetString returns null for an
            // unknown name, but a missing resource set throws out of this method.
            response.Resources.Add("nodata", resourceMgr.GetString("com_all_no_data"));
            response.Resources.Add("nodawp", resourceMgr.GetString("com_all_no_dawp"));
            response.Resources.Add("username", resourceMgr.GetString("mau_t_username"));
            response.Resources.Add("siteurl", resourceMgr.GetString("mau_t_siteurl"));
            response.Resources.Add("accessed", resourceMgr.GetString("mau_t_accessed"));
            response.Resources.Add("hTitle", resourceMgr.GetString("mau_h_title"));
            response.Resources.Add("vTitle", resourceMgr.GetString("mau_v_title"));
            response.Resources.Add("topTitle", resourceMgr.GetString("mau_top_title"));
            response.Resources.Add("ok", resourceMgr.GetString("com_all_ok"));
            response.Resources.Add("cancel", resourceMgr.GetString("com_all_cancel"));
            response.Resources.Add("from", resourceMgr.GetString("com_all_from"));
            response.Resources.Add("to", resourceMgr.GetString("com_all_to"));
            response.Resources.Add("type", resourceMgr.GetString("com_all_type"));
            response.Resources.Add("calStart", resourceMgr.GetString("com_all_cal_start"));
            response.Resources.Add("calEnd", resourceMgr.GetString("com_all_cal_end"));
            response.Resources.Add("details", resourceMgr.GetString("com_all_details"));
            response.Resources.Add("detailof", resourceMgr.GetString("com_all_table_of"));
            response.Resources.Add("pages", resourceMgr.GetString("com_all_table_pages"));
            response.Resources.Add("January", resourceMgr.GetString("com_all_january"));
            response.Resources.Add("February", resourceMgr.GetString("com_all_february"));
            response.Resources.Add("March", resourceMgr.GetString("com_all_march"));
            response.Resources.Add("April", resourceMgr.GetString("com_all_april"));
            response.Resources.Add("May", resourceMgr.GetString("com_all_may"));
            response.Resources.Add("June", resourceMgr.GetString("com_all_june"));
            response.Resources.Add("July", resourceMgr.GetString("com_all_july"));
            response.Resources.Add("August", resourceMgr.GetString("com_all_august"));
            response.Resources.Add("September", resourceMgr.GetString("com_all_september"));
            response.Resources.Add("October", resourceMgr.GetString("com_all_october"));
            response.Resources.Add("November", resourceMgr.GetString("com_all_november"));
            response.Resources.Add("December", resourceMgr.GetString("com_all_december"));
            response.Resources.Add("Su", resourceMgr.GetString("com_all_su"));
            response.Resources.Add("Mo", resourceMgr.GetString("com_all_mo"));
            response.Resources.Add("Tu", resourceMgr.GetString("com_all_tu"));
            response.Resources.Add("We", resourceMgr.GetString("com_all_we"));
            response.Resources.Add("Th", resourceMgr.GetString("com_all_th"));
            response.Resources.Add("Fr", resourceMgr.GetString("com_all_fr"));
            response.Resources.Add("Sa", resourceMgr.GetString("com_all_sa"));
            response.Resources.Add("Hour", resourceMgr.GetString("p_t_a_hour"));
            response.Resources.Add("Minute", resourceMgr.GetString("com_title_minute"));
            response.Resources.Add("Second", resourceMgr.GetString("CommonSecondString"));
            response.Resources.Add("LastMonth", resourceMgr.GetString("com_title_lastMonth"));
            response.Resources.Add("NextMonth", resourceMgr.GetString("com_title_nextMonth"));
            response.Resources.Add("LastYear", resourceMgr.GetString("com_title_lastYear"));
            response.Resources.Add("NextYear", resourceMgr.GetString("com_title_nextYear"));
            response.Resources.Add("earlyThanCurrentTime", resourceMgr.GetString("CommonTheEndTimeShouldEarlyCurrentTime"));
            response.Resources.Add("laterThanEndTime", resourceMgr.GetString("CommonTheStartTimeShouldLaterEndTime"));
            response.Resources.Add("theSpecifiedTime", resourceMgr.GetString("CommonTheSpecifiedTime"));
            response.Resources.Add("selectColumns", resourceMgr.GetString("cmu_d_title"));
            response.Resources.Add("selectTheColumnsForDetail", resourceMgr.GetString("cmu_d_message"));
            response.Resources.Add("users", resourceMgr.GetString("mau_users"));
            response.Resources.Add("scope", resourceMgr.GetString("mau_scope"));
            response.Resources.Add("namea", resourceMgr.GetString("uss_sort_namea"));
            response.Resources.Add("named", resourceMgr.GetString("uss_sort_named"));
            response.Resources.Add("mau", resourceMgr.GetString("uss_sort_mau"));
            response.Resources.Add("lau", resourceMgr.GetString("uss_sort_lau"));
            response.Resources.Add("items", resourceMgr.GetString("com_all_items"));
            response.Resources.Add("loading", resourceMgr.GetString("com_all_loading"));
            response.Resources.Add("selectone", resourceMgr.GetString("com_all_selectone"));
            response.Resources.Add("selectall", resourceMgr.GetString("com_all_selectall"));
            response.Resources.Add("timeString", resourceMgr.GetString("CommonTimeString"));
            response.Resources.Add("CommonAxisAlert1String", resourceMgr.GetString("CommonAxisAlert1String"));
            response.Resources.Add("CommonAxisAlert2String", resourceMgr.GetString("CommonAxisAlert2String"));
            response.Resources.Add("showcalendar", resourceMgr.GetString("com_all_showcalendar"));
            response.Resources.Add("Ascending", resourceMgr.GetString("cmu_f_ascending"));
            response.Resources.Add("Descending", resourceMgr.GetString("cmu_f_descending"));
            response.Resources.Add("ClearFilterfromModified", resourceMgr.GetString("cmu_f_message"));
            response.Resources.Add("noDataCouldBeLoadedWaring", resourceMgr.GetString("lat_nodataavailableforchart"));
            response.Resources.Add("MostActiveSecurityTrimmingAlert", resourceMgr.GetString("MostActiveSecurityTrimmingAlert"));
            try
            {
                string xmlRequest = new AveMessageNode("Request")
                    .AddSubNode(new AveMessageNode("ClientWebPartRequest")
                    .AddAttribute("className", "com.ralmeno.zeus.report.service.impl.usageanalytics.usermostactive.UserMostActiveServiceImpl")
                    .AddAttribute("methodName", "getAllProfilesWP")
                    .AddAttribute("sessionId", request.Attributes["sessionID"])
                    .AddSubNode(new AveMessageNode("Arguments")
                        .AddSubNode(new AveMessageNode("Argument")
                        .AddAttribute("type", "int")
                        .AddAttribute("value", request.Attributes["rcType"])))).ToString();
                string xmlResponse = ReportCenterMessage.GetResponseMessage(xmlRequest);

                AveMessageNode node = AveMessageNode.FromXmlString(xmlResponse);
                node = node.ChildNodes[0].ChildNodes[0];

                // The converter gets the response by ref and its return value replaces it. If
                // anything in the try throws, the catch below keeps the response holding only the
                // strings added above.
                response = WebPartMsgControler.GetResponseMAUAllProfiles(node, ref response);
            }
          catch
            {
            }

            // Attached last, so the client receives the server info both after a successful
            // profile call and after a swallowed failure.
            response.NorreZoReportServer = ReportCenterMessage.mServerInfo;
            return response;
        }
        #endregion
        #endregion        
    }
}

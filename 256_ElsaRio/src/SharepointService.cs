/*
 * Provides a SharePoint web part that lists farm servers and their services. It renders two table
 * shells with localized headings and an onload hook that starts the client-side farm load. OnInit
 * creates the resource manager and hooks Page_Load before RenderContents needs it, and
 * CreateChildControls puts stylesheets and scripts into the page header. When the posted form
 * carries an XML request, Page_Load passes it to GetCallBackMessage, which switches on requestType
 * to load farms, load servers for chosen farm IDs, or ask the report server to insert report data.
 * A second form field starts a data sheet export.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Runtime.InteropServices;
using System.Web;
using System.Resources;
using System.Web.UI.HtmlControls;
using Microsoft.SharePoint;
using Microsoft.SharePoint.WebControls;
using Microsoft.SharePoint.WebPartPages;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using Microsoft.SharePoint.Utilities;

using System.Web.UI;

using ElsaRio.LanguageResources;


namespace ElsaRio
{
    public class SharepointService : JalnoRia.GaldaLorWebPartBase
    {
        
        /// <summary>
        /// A new GUID is made for each instance and written into the page as the client variable
        /// dataSheetId.
        /// </summary>
        private string dataSheetId = Guid.NewGuid().ToString();

        private LiteralControl mJsAndCssFiles;
        private ResourceManager resourceMgr;

        /// <summary>
        /// The header and tailer strings are placed around a path relative to the ReportCenter
        /// layouts folder to form a complete script or link tag. For example,
        /// "ReportCenterMain.css" becomes a stylesheet link to
        /// /_layouts/RalmeNo/ReportCenter/ReportCenterMain.css.
        /// </summary>
        private string scriptHeader = "<script language='javascript' type='text/javascript' src='/_layouts/RalmeNo/ReportCenter/";

        private string scriptTailer = "'></script>\n";

        private string cssHeader = "<link type='text/css' rel='stylesheet' href='/_layouts/RalmeNo/ReportCenter/";

        private string cssTailer = "' />\n";

        protected override void RenderContents(HtmlTextWriter output)
        {
            #region old html
            // Writes the language name and dataSheetId as JavaScript strings before any markup
            // that the scripts may need.
            output.Write("<script>var languageNumber = '" + WebPartUtility.Language.ToString() + "';var dataSheetId = '"+dataSheetId+"';</script>");
            // A hidden input with the fixed id SPS_MAIN_WEBPART_ID exposes this control's UniqueID
            // to the page.
            output.Write("<input type='hidden' value=\"" + this.UniqueID + "\" id=\"SPS_MAIN_WEBPART_ID\" />");
            // Each heading and column title comes from resourceMgr, so OnInit must already have
            // run. The first table has server name and role columns, and the second has server
            // name, service name, status and last start time columns.
            output.Write(" <div id=\"roleTable1\"><div class='table_title'>" + resourceMgr.GetString("sps_servers") + "</div>");
            output.Write("  <table class='server_detail_info_table' style='width:500;'><tr align='center' style='background-image:url(/_layouts/RalmeNo/ReportCenter/Img/NewTable_head.png);'><td class='s_s_td'>" + resourceMgr.GetString("sps_servername") + "</td><td class='s_s_td'>" + resourceMgr.GetString("sps_serverrole") + "</td></tr></table>");
            output.Write(" </div>");
            output.Write(" <div id=\"roleTable2\"><div class='table_title'>" + resourceMgr.GetString("sps_services") + "</div>");
            output.Write("  <table class='server_detail_info_table' style='width:100%;'><tr align='center' style='background-image:url(/_layouts/RalmeNo/ReportCenter/Img/NewTable_head.png);'><td class='s_s_td'>" + resourceMgr.GetString("sps_servername") + "</td><td class='s_s_td'>" + resourceMgr.GetString("sps_servicename") + "</td><td class='s_s_td'>" + resourceMgr.GetString("sps_servicestatus") + "</td><td class='s_s_td'>" + resourceMgr.GetString("sps_servicelaststarttime") + "</td></tr></table>");
            output.Write(" </div>");
            // On window load, SPS_LoadFarmsOnInit receives this control's UniqueID. This
            // assignment replaces any earlier window.onload handler on the page.
            output.Write("\r\n            <script language='javascript' type='text/javascript'>\r\n                window.onload = function(){\r\n                    SPS_LoadFarmsOnInit('" + this.UniqueID + "');\r\n                }\r\n            </script>");
            #endregion
        }


        protected override void CreateChildControls()
        {
            base.CreateChildControls();
             // Mixes hand-built tags from the header and tailer fields with WebPartUtility link
             // helpers. Two ClientCore_DropList.js files are linked from different folders, and
             // all tags go into one literal in the order listed.
             mJsAndCssFiles = new LiteralControl(cssHeader + "ReportCenterMain.css" + cssTailer +
                                         cssHeader + "infrastructure/realtimemonitor/SharePointServices.css" + cssTailer +
                                         scriptHeader + "infrastructure/realtimemonitor/SharePointServices.js" + scriptTailer +
                                         scriptHeader + "Client/scripts/RC/DropDownList/ClientCore_DropList.js" + scriptTailer +
                                         scriptHeader + "Client/scripts/RC/ClientCore_DropList.js" + scriptTailer +
                                         scriptHeader + "Client/scripts/RC/SPS_ClientCore.js" + scriptTailer +
                                         WebPartUtility.LinkJavaScript("Client/scripts/RC/AveDragObj.js") +//drag and resize action
                                         WebPartUtility.LinkJavaScript("Client/scripts/RC/ExportGraphic.js") +
                                         WebPartUtility.LinkJavaScript("Client/scripts/RC/ExportDataSheet.js")+
                                         WebPartUtility.LinkCss("AUI/css/AUICoreBlue.css") +
                                         WebPartUtility.LinkJavaScript("AUI/lib/AUICore.js") +
                                         WebPartUtility.LinkJavaScript("AUI/lib/AUI_UI.js")
                                         );
            // Adds the links to the page head, which must exist as a server control. The field
            // keeps a reference to the literal.
            Page.Header.Controls.Add(mJsAndCssFiles);
        }
        protected override void OnInit(EventArgs e)
        {
            // The resource manager is created here, before Page_Load and RenderContents use it.
            resourceMgr = GetResourceManager();
            Page.Load += new EventHandler(Page_Load);
            base.OnInit(e);
        }
        private void Page_Load(Object sender, EventArgs e)
        {
            // A non-empty value in this form field is treated as an XML callback request and
            // passed to GetCallBackMessage.
            string UDString = Page.Request.Form[RequestConst.UPDATE_DATABASE_STRING];
            if (!string.IsNullOrEmpty(UDString))
            {
                GetCallBackMessage(UDString);
            }
            // Checked on its own, so a post that carries both fields handles the request and also
            // exports. The export uses the SharePoint services report definition constant.
            string EDString = Page.Request.Form[RequestConst.EXPORT_TYPE_STRING];
            if (!string.IsNullOrEmpty(EDString))
            {
                WebPartUtility.ExportToDataSheet(Page.Response, EDString, RequestConst.NORREZO_REPORT_RDL_SHAREPOINT_SERVICES);
            }

        }

        public SPSResponse GetCallBackMessage(string argXml)
        {
            // The requestType attribute selects the handler. The sessionID attribute, when used,
            // is passed through to the remote call unchanged.
            AveMessageNode msgNode = AveMessageNode.FromXmlString(argXml);
            switch (msgNode.Attributes["requestType"])
            {
                case "SPS_LoadFarms":
                    return GetFarms();

                case "SPS_LoadServers":
                    return GetServers(msgNode, msgNode.Attributes["sessionID"]);

                case "SPS_UpdateSPSDatabase":
                    return UpdateSPSDatabase(msgNode.Attributes["sessionID"]);
            }
            // A requestType with no matching case returns null.
            return null;
        }

        /// <summary>
        /// request for UpdateSPSDatabase
        /// </summary>
        /// <param name="sessionID"></param>
        /// <returns></returns>
        private SPSResponse UpdateSPSDatabase(string sessionID)
        {
            // Sends insertDataForReportWP with the given sessionId and no arguments.
            string xmlToServer = new AveMessageNode(RequestConst.REQUEST).AddSubNode(
                    new AveMessageNode(RequestConst.CLIENT_WEBPART_REQUEST)
                     .AddAttribute(RequestConst.CLASS_NAME, "com.ralmeno.zeus.report.service.impl.infrastructure.realtimemonitor.SharePointServicesServiceImpl")
                     .AddAttribute(RequestConst.METHOD_NAME, "insertDataForReportWP")
                     .AddAttribute("sessionId", sessionID)
                    ).ToString();

            string message = ReportCenterMessage.GetResponseMessage(xmlToServer);
            // Returns null whatever the reply contains. The message is read into a local variable
            // and not parsed.
            return null;
        }

        #region GetResources

        /// <summary>
        /// Sets DataType to "AllFarms" and replaces any existing Resources with a new dictionary of
        /// client key to localized string. It returns the same object it was given, so a caller can
        /// use it as a return value. Each key must be unique because Dictionary.Add throws on a
        /// repeat.
        /// </summary>
        private SPSResponse GetResources(SPSResponse res)
        {
            res.DataType = "AllFarms";
            res.Resources = new Dictionary<string, string>();

            res.Resources.Add("servicename", resourceMgr.GetString("sps_servicename"));
            res.Resources.Add("servicestatus", resourceMgr.GetString("sps_servicestatus"));
            res.Resources.Add("servicelaststarttime", resourceMgr.GetString("sps_servicelaststarttime"));
            res.Resources.Add("servername", resourceMgr.GetString("sps_servername"));
            res.Resources.Add("serverrole", resourceMgr.GetString("sps_serverrole"));
            res.Resources.Add("nodata", resourceMgr.GetString("com_all_no_data"));
            res.Resources.Add("started", resourceMgr.GetString("sps_started"));
            res.Resources.Add("stopped", resourceMgr.GetString("sps_stopped"));
            res.Resources.Add("servers", resourceMgr.GetString("sps_servers"));
            res.Resources.Add("services", resourceMgr.GetString("sps_services"));

            //pagination
            res.Resources.Add("items", resourceMgr.GetString("com_all_items"));

            //exportTo
            res.Resources.Add("loading", resourceMgr.GetString("com_all_loading"));
            res.Resources.Add("selectone", resourceMgr.GetString("com_all_selectone"));
            res.Resources.Add("selectall", resourceMgr.GetString("com_all_selectall"));
            res.Resources.Add("ok", resourceMgr.GetString("com_all_ok"));
            res.Resources.Add("cancel", resourceMgr.GetString("com_all_cancel"));
            res.Resources.Add("from", resourceMgr.GetString("com_all_from"));
            res.Resources.Add("to", resourceMgr.GetString("com_all_to"));
            res.Resources.Add("type", resourceMgr.GetString("com_all_type"));
            return res;
        }
        #endregion

        #region get sharepoint server information
        /// <summary>
        /// get all sharepoint servers information
        /// </summary>
        private SPSResponse GetServers(AveMessageNode request, string sessionID)
        {

            try
            {
                AveMessageNode request_param_child = new AveMessageNode("Argument")
                         .AddAttribute("type", "java.util.List");

                // Splits the FarmIDs attribute on commas and adds one String RemotingDto for each
                // part. For example, "3,7" gives two nodes with the values "3" and "7", and an
                // empty attribute gives one node with an empty value.
                foreach (string id in request.Attributes["FarmIDs"].Split(','))
                {
                    request_param_child.AddSubNode
                    (new AveMessageNode("RemotingDto")
                    .AddAttribute("type", "String")
                    .AddAttribute("value", id));
                }
                // Root Request > ClientWebPartRequest naming the service class, method and
                // session, with a java.util.List argument holding the farm IDs.
                string xmlToServer = new AveMessageNode("Request").AddSubNode(
                      new AveMessageNode("ClientWebPartRequest")
                       .AddAttribute("className", "com.ralmeno.zeus.report.service.impl.infrastructure.realtimemonitor.SharePointServicesServiceImpl")
                       .AddAttribute("methodName", "getAllServerDetailsByAgentIdWP")
                       .AddAttribute("sessionId", sessionID)
                      .AddSubNode(new AveMessageNode("Arguments").AddSubNode(
                       request_param_child))
                      ).ToString();

                string message = ReportCenterMessage.GetResponseMessage(xmlToServer);
                AveMessageNode respNode = AveMessageNode.FromXmlString(message);
                //get the resourceNode
                respNode = respNode.ChildNodes[0].ChildNodes[0];

                // Turning the reply into an SPSResponse is left to WebPartMsgControler. Any
                // exception during the call or the parsing returns null.
                return WebPartMsgControler.GetResponseOfSPSServers(respNode);
            }
            catch
            {
                return null;
            }
        }
        #endregion

        #region get all farms
        /// <summary>
        /// to judge install state
        /// </summary>
        private SPSResponse GetFarms()
        {
            // Runs before the try block, so both the success path and the fallback path attach the
            // same refreshed server info.
            ReportCenterMessage.mServerInfo = ReportCenterMessage.GetServerPortAndName();
            SPSResponse res;
            try
            {
                // Sends the same login-name and farm-name DTO as the topology web part, but to the
                // services implementation class and with an empty sessionId.
                AveMessageNode param = new AveMessageNode("Argument").AddAttribute("type", "com.ralmeno.zeus.rpc.dto.WebPartFarmAndUserInfoDto");
                param.AddSubNode(new AveMessageNode("RemotingDto").AddAttribute("name", "spLoginUserName").AddAttribute("value", ReportCenterMessage.SPLoginName).AddAttribute("type", "String"));
                param.AddSubNode(new AveMessageNode("RemotingDto").AddAttribute("name", "farmName").AddAttribute("value", ReportCenterMessage.FarmName).AddAttribute("type", "String"));
                string xmlToServer = new AveMessageNode("Request").AddSubNode(
                        new AveMessageNode("ClientWebPartRequest")
                         .AddAttribute("className", "com.ralmeno.zeus.report.service.impl.infrastructure.realtimemonitor.SharePointServicesServiceImpl")
                         .AddAttribute("methodName", "getAllFarmNamesWP")
                         .AddAttribute("sessionId", "")
                        .AddSubNode(new AveMessageNode("Arguments").AddSubNode(param))
                        ).ToString();

                string message = ReportCenterMessage.GetResponseMessage(xmlToServer);
                AveMessageNode respNode = AveMessageNode.FromXmlString(message);
                respNode = respNode.ChildNodes[0].ChildNodes[0];

                //get the resourceNode
                res = WebPartMsgControler.GetResponseOfSPSFarms(respNode);
                // If GetResponseOfSPSFarms returns null, this assignment throws and control moves
                // to the catch block below.
                res.NorreZoReportServer = ReportCenterMessage.mServerInfo;
                GetResources(res);
                return res;
            }
            catch
            {
                // On any failure the client still gets an empty SPSResponse that carries the
                // server info, DataType and localized resources instead of null.
                res = new SPSResponse();
                res.NorreZoReportServer = ReportCenterMessage.mServerInfo;
                return GetResources(res);
            }
        }
        #endregion

        private ResourceManager GetResourceManager()
        {
            // Reads the SharePoint language as a numeric ID. 1041 selects the Japanese resource
            // set, and every other value falls back to English.
            uint cultureInfo = WebPartUtility.SPLanguage;
            switch (cultureInfo)
            {
                case 1041: return new ResourceManager(typeof(Resource_jp));
                default: return new ResourceManager(typeof(Resource_en_us));
            }
        }
    }
}

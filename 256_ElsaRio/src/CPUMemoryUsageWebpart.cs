/*
 * Renders a SharePoint web part that shows CPU and memory usage as two chart pages in iframes, and
 * answers requests from its client script. Each request arrives as an XML message whose "type"
 * attribute chooses a handler. Most handlers build a request XML for a remote service, send it
 * through ReportCenterMessage, and turn the reply into a CMUResponse using WebPartMsgControler.
 * The resource handler instead returns localized strings. OnInit must run first, because it picks
 * the ResourceManager that those strings come from and hooks Page_Load, which handles posted
 * database-update and export fields.
 */
using System;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using Microsoft.SharePoint;
using System.Text;
using Microsoft.SharePoint.Security;
using Microsoft.SharePoint.Administration;
using ElsaRio;
using System.Collections.Generic;
using JalnoRia;
using System.Web.SessionState;

using ElsaRio.LanguageResources;

namespace ElsaRio
{
    /// <summary>
    /// Derives from GaldaLorWebPartBase. Its RenderContents and CreateChildControls overrides call
    /// the base versions first, so anything the base type writes or adds comes before this part's
    /// output.
    /// </summary>
    public class CPUMemoryUsageWebpart : GaldaLorWebPartBase
    {
        /// <summary>
        /// Holds the LiteralControl of link and script tags that CreateChildControls adds to the
        /// page head.
        /// </summary>
        LiteralControl mJsAndCssFiles;

        /// <summary>
        /// Set in OnInit and read by GetCPUMemResources. If OnInit has not run, the resource
        /// lookups have no manager to call.
        /// </summary>
        private System.Resources.ResourceManager resourceMgr;

        protected override void RenderContents(HtmlTextWriter writer)
        {
            base.RenderContents(writer);
            // Exposes the current language to the client scripts as the global JavaScript string
            // languageNumber.
            writer.Write("<script>var languageNumber = '" + WebPartUtility.Language + "'</script>");

            // The hidden input carries this control's UniqueID under a fixed element id, so client
            // script can find the web part's server identity.
            writer.Write("<input type='hidden' value=\"" + UniqueID + "\" id=\"CMU_MAIN_WEBPART_ID\" />");

            // Lays out the CPU and memory chart pages one above the other. Each sits in its own
            // 600x410 iframe, and each iframe is named so script can target it.
            writer.Write("<div>" +
                         "  <table border=\"0\" cellspacing=\"0\" cellpadding=\"0\" class=\"cup_memory_layout\">" +
                         "      <tr>" +
                         "          <td align=\"center\">&nbsp;&nbsp;&nbsp;" +
                         "              <div style=\"width:600px;height:410px\">" +
                         "                  <iframe name=\"CPUUsageLineChart\" src=\"/_layouts/RalmeNo/ReportCenter/GraphicCharts/CPULineChart.aspx\" frameBorder=\"0\" width=\"600px\" height=\"410px\"></iframe>" +
                         "              </div>" +
                         "          </td>" +
                         "      </tr>" +
                         "      <tr>" +
                         "          <td align='center'>&nbsp;&nbsp;&nbsp;" +
                         "              <div style=\"width:600px;height:410px\">" +
                         "                  <iframe name=\"MemoryUsageLineChart\" src=\"/_layouts/RalmeNo/ReportCenter/GraphicCharts/MEMLineChart.aspx\" frameBorder=\"0\" width=\"600px\" height=\"410px\"></iframe>" +
                         "              </div>" +
                         "          </td>" +
                         "      </tr>" +
                         "  </table>" +
                         "</div>");
            // Empty containers for the color chooser. The client script fills colorTable.
            writer.Write("<div id=\"colorChooser\" class=\"colorChooserStyle\">");
            writer.Write("  <div id=\"colorTable\" class=\"tablePadding\"></div>");
            writer.Write("</div>");
            // Setting window.onload replaces any handler set earlier through the same property.
            // CMU_OnInitLoad then runs after the page has loaded and gets the same UniqueID
            // written into the hidden input.
            writer.Write("<script language='javascript'>window.onload=function(){CMU_OnInitLoad(\"" + UniqueID +
                         "\");}</script>");
        }

        /// <summary>
        /// Runs on every request after Init, because OnInit subscribes it to Page.Load. The two
        /// form checks are independent, so one post can trigger both the update and the export.
        /// </summary>
        private void Page_Load(object sender, EventArgs e)
        {
            // The posted value is a full XML message. GetCallBackMessage dispatches it on its
            // "type" attribute, so any handler can run this way, not only the database update. The
            // CMUResponse it returns is discarded here.
            if (!string.IsNullOrEmpty(Page.Request.Form[RequestConst.UPDATE_DATABASE_STRING]))
            {
                GetCallBackMessage(Page.Request.Form[RequestConst.UPDATE_DATABASE_STRING]);
            }
            if (!string.IsNullOrEmpty(Page.Request.Form[RequestConst.EXPORT_TYPE_STRING]))
            {
                // Passes the page response, the posted export type and the report constant for
                // this web part. ExportToDataSheet then produces the data sheet.
                WebPartUtility.ExportToDataSheet(this.Page.Response, Page.Request.Form[RequestConst.EXPORT_TYPE_STRING],
                    RequestConst.NORREZO_REPORT_RDL_CPU_MEMORY_USAGE);
            }
        }

        /// <summary>
        /// Dispatches a client message by its "type" attribute. For example, type="loadCPUMemUsage"
        /// with agentId="3,7" goes to GetCPUMemUsage, which sends a list of two agent ids. An
        /// unknown or missing type matches no case and returns null.
        /// </summary>
        public CMUResponse GetCallBackMessage(string arg)
        {
            AveMessageNode info = AveMessageNode.FromXmlString(arg);
            switch (info.Attributes["type"])
            {
                case "loadActiveAgent":
                    return GetActiveAgents();
                case "loadCPUMemUsage":
                    return GetCPUMemUsage(info);
                case "loadResources":
                    return GetCPUMemResources();
                case "loadCPUMemDetail":
                    return GetCPUMemDetailObject(info);
                case "updateCMUDatabase":
                    return UpdateDatabase(info);
            }

            return null;
        }

        /// <summary>
        /// Asks the remote CPU/memory service to insert report data for the named agents over a
        /// from/to range. It returns null, so the caller gets no payload for this type.
        /// </summary>
        private CMUResponse UpdateDatabase(AveMessageNode info)
        {
            // The list argument holds one String RemotingDto per comma-separated name. For
            // example, "web01,web02" yields two entries with values web01 and web02. String.Split
            // on an empty string yields one empty entry, so an empty agentName still sends a
            // one-item list.
            AveMessageNode argumentsNode = new AveMessageNode("Argument").AddAttribute("type", "java.util.List");
            string[] agentNames = info.Attributes["agentName"].Split(',');
            foreach (string s in agentNames)
            {
                argumentsNode.AddSubNode(new AveMessageNode("RemotingDto").AddAttribute("type", "String").AddAttribute("value",
                                                                                                                       s));
            }
            // The message nests as Request > ClientWebPartRequest (className, methodName, empty
            // sessionId) > Arguments. The Arguments are added in the order list, from, to, and
            // reordering them changes what is sent. The from and to attribute values are passed
            // through unchanged as strings.
            string requestXml =
                new AveMessageNode("Request").AddSubNode(
                    new AveMessageNode("ClientWebPartRequest").AddAttribute("className",
                                                                            "com.ralmeno.zeus.report.service.impl.infrastructure.realtimemonitor.CPUMemoryUsageServiceImpl").
                        AddAttribute("methodName", "insertDataForReportServicesWP").AddAttribute("sessionId", "").AddSubNode(
                        new AveMessageNode("Arguments").AddSubNode(argumentsNode).AddSubNode(
                            new AveMessageNode("Argument").AddAttribute("type", "String").AddAttribute("value",
                                                                                                       info.Attributes["from"])).
                            AddSubNode(
                                new AveMessageNode("Argument").AddAttribute("type", "String").AddAttribute("value",
                                                                                                           info.Attributes[
                                                                                                               "to"])))).
                    ToString();
            // The reply is not read. The call only has to complete for the insert request to be
            // sent.
            ReportCenterMessage.GetResponseMessage(requestXml, true, true);
            return null;
        }

        /// <summary>
        /// Requests per-process details for the given agent ids from the process service. It
        /// converts the reply with the detail-specific WebPartMsgControler method.
        /// </summary>
        private CMUResponse GetCPUMemDetailObject(AveMessageNode info)
        {
            AveMessageNode argumentsNode = new AveMessageNode("Argument").AddAttribute("type", "java.util.List");
            // Splits the comma-separated agentId attribute. Each piece becomes its own String
            // entry in the java.util.List argument.
            string[] agentIds = info.Attributes["agentId"].Split(',');
            foreach (string s in agentIds)
            {
                argumentsNode.AddSubNode(new AveMessageNode("RemotingDto").AddAttribute("type", "String").AddAttribute("value",
                                                                                                                       s));
            }
            string requestXml =
                new AveMessageNode("Request").AddSubNode(
                    new AveMessageNode("ClientWebPartRequest").AddAttribute("className",
                                                                            "com.ralmeno.zeus.report.service.impl.infrastructure.realtimemonitor.ProcessServiceImpl").
                        AddAttribute("methodName", "getProcessInfoByAgentIdWP").AddAttribute("sessionId", "").AddSubNode(
                        new AveMessageNode("Arguments").AddSubNode(argumentsNode))).ToString();
            // Sends the request and waits for the reply XML string, which is parsed on the next
            // line.
            string resXml = ReportCenterMessage.GetResponseMessage(requestXml);
            AveMessageNode messageNode = AveMessageNode.FromXmlString(resXml);
            // Moves down to the first child of the root's first child, where the payload is read
            // from. The reply must have at least one child at each of those two levels.
            messageNode = messageNode.ChildNodes[0].ChildNodes[0];
            return WebPartMsgControler.GetResponseOfCPUMemoryDetailInfo(messageNode);
        }

        // Gets the resources of this web part
        private CMUResponse GetCPUMemResources()
        {
            // Refreshes the server name and port, stores them in the shared
            // ReportCenterMessage.mServerInfo field, and copies them into the response. This means
            // every resource request also updates that shared field.
            ReportCenterMessage.mServerInfo = ReportCenterMessage.GetServerPortAndName();

            // DataType "ResourceInfo" tells the client this response is a string table, not usage
            // data.
            CMUResponse response = new CMUResponse();
            response.DataType = "ResourceInfo";
            response.NorreZoReportServer = ReportCenterMessage.mServerInfo;
            // Maps client-side keys to localized strings from the manager chosen in OnInit.
            // Dictionary.Add throws on a repeated key, so any new entry needs a key not already
            // used. GetString returns null for a name missing from the resources, and that null is
            // stored as the value.
            response.Resources = new Dictionary<string, string>();
            //below is for engine's resource
            response.Resources.Add("graphsetting", resourceMgr.GetString("CommonGraphSettingsString"));
            response.Resources.Add("edit", resourceMgr.GetString("CommonEditString"));
            response.Resources.Add("timewindow", resourceMgr.GetString("CommonTimeWindowString"));
            response.Resources.Add("action", resourceMgr.GetString("CommonActionString"));
            response.Resources.Add("notimp", resourceMgr.GetString("com_all_not_imp"));
            response.Resources.Add("exportdata", resourceMgr.GetString("com_all_export_data"));
            response.Resources.Add("exportscreen", resourceMgr.GetString("com_all_export_screen"));
            response.Resources.Add("print", resourceMgr.GetString("com_all_print"));
            response.Resources.Add("display", resourceMgr.GetString("com_all_display"));
            response.Resources.Add("seconds", resourceMgr.GetString("com_all_seconds"));
            response.Resources.Add("minutes", resourceMgr.GetString("com_all_minutes"));
            response.Resources.Add("interval", resourceMgr.GetString("com_all_interval"));
            response.Resources.Add("nodata", resourceMgr.GetString("com_all_no_data"));
            response.Resources.Add("nodawp", resourceMgr.GetString("com_all_no_dawp"));

            //below is for particular WP usage
            response.Resources.Add("loadagents", resourceMgr.GetString("cmu_load_active_agent"));
            response.Resources.Add("tccpu", resourceMgr.GetString("cmu_t_cpuusage"));
            response.Resources.Add("tcmem", resourceMgr.GetString("cmu_t_memoryusage"));
            response.Resources.Add("tcpid", resourceMgr.GetString("cmu_t_pid"));
            response.Resources.Add("tchost", resourceMgr.GetString("cmu_t_hostmachine"));
            response.Resources.Add("tcimage", resourceMgr.GetString("cmu_t_imagename"));
            response.Resources.Add("tcuser", resourceMgr.GetString("cmu_t_username"));
            response.Resources.Add("dsessionid", resourceMgr.GetString("cmu_d_sessionid"));
            response.Resources.Add("dcputime", resourceMgr.GetString("cmu_d_cputime"));
            response.Resources.Add("dpeakMU", resourceMgr.GetString("cmu_d_peakMU"));
            response.Resources.Add("dpagefaults", resourceMgr.GetString("cmu_d_pagefaults"));
            response.Resources.Add("dvirtualMS", resourceMgr.GetString("cmu_d_virtualMS"));
            response.Resources.Add("dNPPool", resourceMgr.GetString("cmu_d_NPPool"));
            response.Resources.Add("dhandlecount", resourceMgr.GetString("cmu_d_handlecount"));
            response.Resources.Add("duserobjects", resourceMgr.GetString("cmu_d_userobjects"));
            response.Resources.Add("dioreads", resourceMgr.GetString("cmu_d_ioreads"));
            response.Resources.Add("dioother", resourceMgr.GetString("cmu_d_ioother"));
            response.Resources.Add("dowritesbytes", resourceMgr.GetString("cmu_d_iowritesbytes"));
            response.Resources.Add("dmemoryUD", resourceMgr.GetString("cmu_d_memoryUD"));
            response.Resources.Add("dpageFD", resourceMgr.GetString("cmu_d_pageFD"));
            response.Resources.Add("dpagedpool", resourceMgr.GetString("cmu_d_pagedpool"));
            response.Resources.Add("dbasepriority", resourceMgr.GetString("cmu_d_basepriority"));
            response.Resources.Add("dthreadcount", resourceMgr.GetString("cmu_d_threadcount"));
            response.Resources.Add("dgdiobjects", resourceMgr.GetString("cmu_d_gdiobjects"));
            response.Resources.Add("diowrites", resourceMgr.GetString("cmu_d_iowrites"));
            response.Resources.Add("dioreadbytes", resourceMgr.GetString("cmu_d_ioreadbytes"));
            response.Resources.Add("diootherbytes", resourceMgr.GetString("cmu_d_iootherbytes"));
            response.Resources.Add("dtitle", resourceMgr.GetString("cmu_d_title"));
            response.Resources.Add("dmessage", resourceMgr.GetString("cmu_d_message"));
            response.Resources.Add("fascending", resourceMgr.GetString("cmu_f_ascending"));
            response.Resources.Add("fdescending", resourceMgr.GetString("cmu_f_descending"));
            response.Resources.Add("fmessage", resourceMgr.GetString("cmu_f_message"));
            response.Resources.Add("details", resourceMgr.GetString("com_all_details"));
            response.Resources.Add("detailof", resourceMgr.GetString("com_all_table_of"));
            response.Resources.Add("pages", resourceMgr.GetString("com_all_table_pages"));
            response.Resources.Add("items", resourceMgr.GetString("com_all_items"));
            response.Resources.Add("loading", resourceMgr.GetString("com_all_loading"));
            response.Resources.Add("selectone", resourceMgr.GetString("com_all_selectone"));
            response.Resources.Add("selectall", resourceMgr.GetString("com_all_selectall"));
            response.Resources.Add("ok", resourceMgr.GetString("com_all_ok"));
            response.Resources.Add("cancel", resourceMgr.GetString("com_all_cancel"));
            response.Resources.Add("from", resourceMgr.GetString("com_all_from"));
            response.Resources.Add("to", resourceMgr.GetString("com_all_to"));
            response.Resources.Add("type", resourceMgr.GetString("com_all_type"));
            response.Resources.Add("cpuhistory", resourceMgr.GetString("cmu_cpuhistory"));
            response.Resources.Add("memhistory", resourceMgr.GetString("cmu_memhistory"));
            response.Resources.Add("cpuusage", resourceMgr.GetString("cmu_cpuusage"));
            response.Resources.Add("memusage", resourceMgr.GetString("cmu_memusage"));
            response.Resources.Add("time", resourceMgr.GetString("cmu_time"));
            response.Resources.Add("refreshtype", resourceMgr.GetString("cmu_refreshtype"));
            response.Resources.Add("manual", resourceMgr.GetString("cmu_manual"));
            response.Resources.Add("auto", resourceMgr.GetString("cmu_auto"));
            response.Resources.Add("refreshComfirmInfo", resourceMgr.GetString("cmu_refreshComfirmInfo"));
            //用于设置calendar控件的地区化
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
            // The key name differs from the resource name, so the client looks this message up by
            // laterThanEndTime.
            response.Resources.Add("laterThanEndTime", resourceMgr.GetString("CommonTheStartTimeShouldLaterEndTime"));//填写的起始时间不能晚于结束时间
            return response;
        }

        /// <summary>
        /// Loads current CPU and memory usage for the selected agents. It wraps the comma-separated
        /// agentId values in a java.util.List argument, and its reply goes through the same
        /// unwrapping as the detail request.
        /// </summary>
        private CMUResponse GetCPUMemUsage(AveMessageNode info)
        {
            AveMessageNode argumentsNode = new AveMessageNode("Argument").AddAttribute("type", "java.util.List");
            string[] agentIds = info.Attributes["agentId"].Split(',');
            foreach (string s in agentIds)
            {
                argumentsNode.AddSubNode(new AveMessageNode("RemotingDto").AddAttribute("type", "String").AddAttribute("value",
                                                                                                                       s));
            }

            string requestXml =
                new AveMessageNode("Request").AddSubNode(
                    new AveMessageNode("ClientWebPartRequest").AddAttribute("className",
                                                                            "com.ralmeno.zeus.report.service.impl.infrastructure.realtimemonitor.CPUMemoryUsageServiceImpl").
                        AddAttribute("methodName", "loadCpuAndMemoryUsageWP").AddAttribute("sessionId", "").AddSubNode(
                        new AveMessageNode("Arguments").AddSubNode(argumentsNode))).ToString();
            // The reply string is parsed back into AveMessageNode form before the payload node is
            // picked out.
            string resXml = ReportCenterMessage.GetResponseMessage(requestXml);
            AveMessageNode messageNode = AveMessageNode.FromXmlString(resXml);
            // Assumes the same two-level nesting as the detail reply, with the payload at the
            // first child of the first child.
            messageNode = messageNode.ChildNodes[0].ChildNodes[0];
            // WebPartMsgControler turns the payload node into a CMUResponse that holds the usage
            // data.
            return WebPartMsgControler.GetResponseOfCMUUsageInfo(messageNode);
        }

        /// <summary>
        /// Fetches the list of active agents. This request differs from the others: it sets a Type
        /// attribute on the Request node and sends no sessionId or Arguments.
        /// </summary>
        private CMUResponse GetActiveAgents()
        {
            string requestXml =
                new AveMessageNode("Request").AddAttribute("Type", "107").AddSubNode(
                    new AveMessageNode("ClientWebPartRequest").AddAttribute("className",
                                                                            "com.ralmeno.zeus.report.service.impl.infrastructure.realtimemonitor.CPUMemoryUsageServiceImpl").
                        AddAttribute("methodName", "getAllActiveAgentsWP")).ToString();
            // Sends the agent-list request and gets the reply XML string.
            string resXml = ReportCenterMessage.GetResponseMessage(requestXml);
            AveMessageNode messageNode = AveMessageNode.FromXmlString(resXml);
            // Unwraps the reply the same way as the other load requests before converting it with
            // the agent-info method.
            messageNode = messageNode.ChildNodes[0].ChildNodes[0];
            return WebPartMsgControler.GetResponseOfCMUAgentInfo(messageNode);
        }

        /// <summary>
        /// The resource manager is assigned before base.OnInit runs. The Page_Load handler is
        /// attached here during Init, and Page.Load fires later in the same request.
        /// </summary>
        protected override void OnInit(EventArgs e)
        {
            resourceMgr = GetResourceManager();
            Page.Load += new EventHandler(Page_Load);
            base.OnInit(e);
        }

        /// <summary>
        /// Maps the current language to a resource class. EN_US and any unlisted language both use
        /// the English resources, and JP uses the Japanese one.
        /// </summary>
        private System.Resources.ResourceManager GetResourceManager()
        {
            switch (WebPartUtility.Language)
            {
                case Language.EN_US:
                    return new System.Resources.ResourceManager(typeof(ElsaRio.LanguageResources.Resource_en_us));
                case Language.JP:
                    return new System.Resources.ResourceManager(typeof(ElsaRio.LanguageResources.Resource_jp));
                default:
                    return new System.Resources.ResourceManager(typeof(ElsaRio.LanguageResources.Resource_en_us));
            }
        }

        /// <summary>
        /// Builds one string of CSS link and script tags and adds it to the page head as a single
        /// LiteralControl. Page.Header is null unless the page has a server-side head, so this step
        /// needs one.
        /// </summary>
        protected override void CreateChildControls()
        {
            base.CreateChildControls();

            // Tags appear in the head in this concatenation order, and browsers run plain script
            // tags in order. A script that uses another must therefore stay after it in this list.
            string cssAndJsFiles = WebPartUtility.LinkCss("ReportCenterMain.css") +
                                    WebPartUtility.LinkCss("infrastructure/realtimemonitor/CPUAndMemoryUsage.css") +
                                    WebPartUtility.LinkCss("ColorChooser.css") +
                                    WebPartUtility.LinkJavaScript("Client/scripts/RC/ClientCore_DropList.js") +
                                    WebPartUtility.LinkJavaScript("Client/scripts/RC/DropDownList/ClientCore_DropList.js") +
                                    WebPartUtility.LinkJavaScript("widget/CPUMemoryPopUpDetailBar.js") +
                                    WebPartUtility.LinkJavaScript("widget/ReportCenterPage.js") +
                                    WebPartUtility.LinkJavaScript("widget/ReportCenterTable.js") +
                                    WebPartUtility.LinkJavaScript("Client/scripts/RC/CMU_ClientCore.js") +
                                    WebPartUtility.LinkJavaScript("Client/scripts/RC/AveDragObj.js") +
                                    WebPartUtility.LinkJavaScript("Client/scripts/RC/ExportGraphic.js") +
                                    WebPartUtility.LinkJavaScript("Client/scripts/RC/ExportDataSheet.js") +
                                    WebPartUtility.LinkCss("myCalendar/assets/calendar.css") +
                                    WebPartUtility.LinkJavaScript("yahoo/yahoo-min.js") +
                                    WebPartUtility.LinkJavaScript("yahoo-dom-event/yahoo-dom-event.js") +
                                    WebPartUtility.LinkJavaScript("element/element-beta-min.js") +
                                    WebPartUtility.LinkJavaScript("myCalendar/calendar.js");
            // Keeping the control in a field makes the head content reachable after it is added.
            // The Page.Header.Controls collection takes it as a child control.
            mJsAndCssFiles = new LiteralControl(cssAndJsFiles);
            Page.Header.Controls.Add(mJsAndCssFiles);
        }
    }
}

/*
 * Hosts a BLOB storage calculator inside a page: it links the client scripts and styles, renders
 * chart iframes and placeholders, and handles XML requests posted back in a form field. OnInit
 * picks a ResourceManager by language, adds the links to the page head and hooks Page_Load.
 * Page_Load gives the instance a new sessionID and, when the update or export field is present,
 * runs HandleRequest or the datasheet export. HandleRequest parses the posted XML and routes on
 * its type attribute. Each Get method builds a ClientWebPartRequest message, passes it to
 * ReportCenterMessage.GetResponseMessage and maps the reply tree into a BLOB_Response.
 */
using System;
using System.Web.UI;
using JalnoRia;
using System.Resources;

using ElsaRio.LanguageResources;

namespace ElsaRio
{
    /// <summary>
    /// The page lifecycle sets the order of work here: OnInit must run before any request handling,
    /// because GetLanguageResources reads resourceMgr and only OnInit assigns it.
    /// </summary>
    public class BLOBCalculatorWebpart : GaldaLorWebPartBase
    {
        
        /// <summary>
        /// Chosen per instance in OnInit from WebPartUtility.Language. GetLanguageResources reads
        /// every label string through it, so it stays null until OnInit has run.
        /// </summary>
        private ResourceManager resourceMgr;
        /// <summary>
        /// An instance field, so each web part instance, and therefore each request, has its own value.
        /// Every Page_Load overwrites it with a fresh GUID, and Render writes whatever value is
        /// current at the moment it runs.
        /// </summary>
        private string sessionID;

        /// <summary>
        /// Static, so it is evaluated once, when the type is first initialized, and keeps the
        /// language WebPartUtility.Language had at that moment. resourceMgr, by contrast, is picked
        /// again for each instance. GetLanguageResources sends this object out as
        /// BLOBCalculatorResource.
        /// </summary>
        private static readonly Resource m_Resource = I18NHelper.GetLocalizedResource(WebPartUtility.Language);

        /// <summary>
        /// Runs before the page's Load event, which is why the Page_Load subscription below still
        /// fires for the current request. It sets up the resource lookup first, then injects the
        /// head links, then hooks Load, and calls the base OnInit last.
        /// </summary>
        protected override void OnInit(EventArgs e)
        {
            // Assigned first so that every later step of this request, including HandleRequest run
            // from Page_Load, can read localized strings.
            resourceMgr = GetResourceManager();

            // Concatenates all CSS and script tags into one literal, emitted in the order listed,
            // so a script named later loads after those named earlier. A new file belongs
            // somewhere in this chain. The literal is built once per OnInit, so each instance adds
            // one copy to the head.
            LiteralControl jsCssLiteral =
                new LiteralControl(
                    WebPartUtility.LinkCss("ReportCenterMain.css") +
                  
                    WebPartUtility.LinkCss("infrastructure/realtimemonitor/Userstoragesize/UsageAnalyticsMain.css") +
                    WebPartUtility.LinkJavaScript("Client/scripts/RC/AveClientCore.js") +
                    WebPartUtility.LinkJavaScript("Client/scripts/RC/BLOBCalculatorClientCore.js") +
                    WebPartUtility.LinkJavaScript("infrastructure/infrastructurereports/BLOBCalculator/BLOBCalculator.js") +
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

                    WebPartUtility.LinkJavaScript("widget/PopUpDetailBarNew.js") +
                                  
                    WebPartUtility.LinkJavaScript("Client/scripts/RC/ReportCenter/ReportCenterTableTab.js") + 
                    WebPartUtility.LinkJavaScript("Client/scripts/RC/ReportCenter/ReportCenterPage.js")  + 
                    WebPartUtility.LinkJavaScript("Client/scripts/RC/ReportCenter/ReportCenterTable.js") + 
                    WebPartUtility.LinkJavaScript("Client/scripts/RC/ReportCenter/ReportCenterTableCheckGroup.js") + 
                    WebPartUtility.LinkJavaScript("Client/scripts/RC/ReportCenter/ReportCenterTableRowFilter.js") + 
                    WebPartUtility.LinkJavaScript("Widget/ReportCenterScopeTreeNode.js") + // ScopeBar
                    WebPartUtility.LinkCss("AUI/css/AUICoreBlue.css") +
                    WebPartUtility.LinkJavaScript("AUI/lib/AUICore.js") +
                    WebPartUtility.LinkJavaScript("AUI/lib/AUI_UI.js")
                    );
            // Needs a page whose head is a server control, since Page.Header is null otherwise and
            // this call would throw.
            this.Page.Header.Controls.Add(jsCssLiteral);

            // Subscribing during init means the handler runs in this same request's Load phase,
            // after all controls have initialized.
            this.Page.Load += new EventHandler(Page_Load);

            base.OnInit(e);

        }

        /// <summary>
        /// Maps the language to a ResourceManager over a generated resource class. EN_US and any
        /// unlisted value both get the English resources, and JP gets the Japanese ones. For
        /// example, a language value other than these two falls to default and reads English
        /// strings.
        /// </summary>
        private ResourceManager GetResourceManager()
        {
            switch (WebPartUtility.Language)
            {
                    case Language.EN_US:
                        return new ResourceManager(typeof(LanguageResources.Resource_en_us));
                    case Language.JP:
                        return new ResourceManager(typeof(LanguageResources.Resource_jp));
                    default:
                        return new ResourceManager(typeof(LanguageResources.Resource_en_us));

            }
        }
        
        /// <summary>
        /// Runs on every load, postback or not. It gives sessionID a new value first, so the value
        /// Render writes belongs to this request. The two form fields are checked independently: a
        /// post carrying both runs the update first and then the export.
        /// </summary>
        private void Page_Load(object sender, EventArgs e)
        {
            // The default GUID format is a 36-character string with hyphens, different on each
            // load.
            sessionID = System.Guid.NewGuid().ToString();

            
            // Null and empty both count as absent, so a post without this field skips this step.
            // The field's value is the whole XML request. HandleRequest's return value is not used
            // on this path.
            if (!string.IsNullOrEmpty(this.Page.Request.Form[RequestConst.UPDATE_DATABASE_STRING]))
            {
                this.HandleRequest(this.Page.Request.Form[RequestConst.UPDATE_DATABASE_STRING]);
            }
            //export graphic or exprot datasheet
            if (!string.IsNullOrEmpty(this.Page.Request.Form[RequestConst.EXPORT_TYPE_STRING]))
            {
                // Passes the response, the field's value as the export type, and the BLOB
                // calculator report constant. What gets written is left to
                // WebPartUtility.ExportToDataSheet.
                WebPartUtility.ExportToDataSheet(this.Page.Response, this.Page.Request.Form[RequestConst.EXPORT_TYPE_STRING], RequestConst.NORREZO_REPORT_RDL_BLOB_CALCULATOR);
               
            }
        }

        /// <summary>
        /// Writes the markup in a fixed order: script globals, five chart iframe containers, the
        /// plan selector, the pie placeholders, the onload hook, and finally whatever the base
        /// class renders.
        /// </summary>
        protected override void Render(HtmlTextWriter writer)
        {
            // These globals are written ahead of the chart markup, so scripts that run later can
            // read them. sessionID is this instance's value as it stands at render time.
            writer.Write("<script>var languageNumber = '" + WebPartUtility.Language + "';var sessionID = '" + sessionID + "';</script>");

            
            // Only the bar chart container starts visible. The line, normal, plan and rule
            // forecast containers below carry display:none. Each iframe has its own name
            // attribute, which makes it addressable as a named frame from script.
            writer.Write("<div id=\"storyBarChart\">");
            // The src paths start at the site root, so they resolve the same way whichever page
            // hosts this control. All five frames share the same 600 by 410 pixel size.
            writer.Write("  <iframe name='BlobCalculatorBarChart' src='/_layouts/RalmeNo/ReportCenter/infrastructure/infrastructurereports/BLOBCalculator/BlobCalculatorStoryBar.aspx' scrolling='no' frameBorder=\"0\" width=\"600px\" height=\"410px\"></iframe>");
            writer.Write("</div>");

            writer.Write("<div id=\"storyLineChart\" style=\"display:none\">");
            writer.Write("  <iframe name='BlobCalculatorLineChart' src='/_layouts/RalmeNo/ReportCenter/infrastructure/infrastructurereports/BLOBCalculator/BlobCalculatorStoryLine.aspx' scrolling='no' frameBorder=\"0\" width=\"600px\" height=\"410px\"></iframe>");
            writer.Write("</div>");

            writer.Write("<div id=\"normalForecastChart\" style=\"display:none\">");
            writer.Write("  <iframe name='NormalForecast' src='/_layouts/RalmeNo/ReportCenter/infrastructure/infrastructurereports/BLOBCalculator/BlobCalculatorNormalForecastChart.aspx' scrolling='no' frameBorder=\"0\" width=\"600px\" height=\"410px\"></iframe>");
            writer.Write("</div>");

            writer.Write("<div id=\"planForecastChart\" style=\"display:none\">");
            writer.Write("  <iframe name='PlanForecast' src='/_layouts/RalmeNo/ReportCenter/infrastructure/infrastructurereports/BLOBCalculator/BlobCalculatorPlanForecastChart.aspx' scrolling='no' frameBorder=\"0\" width=\"600px\" height=\"410px\"></iframe>");
            writer.Write("</div>");

            writer.Write("<div id=\"ruleForecastChart\" style=\"display:none\">");
            writer.Write("  <iframe name='RuleForecast' src='/_layouts/RalmeNo/ReportCenter/infrastructure/infrastructurereports/BLOBCalculator/BlobCalculatorRuleForecastChart.aspx' scrolling='no' frameBorder=\"0\" width=\"600px\" height=\"410px\"></iframe>");
            writer.Write("</div>");

            // Hidden container for the Archiver Plan picker. Its label text is written literally,
            // not looked up through resourceMgr, and BLOBPieSelect is an empty input with a fixed
            // id.
            writer.Write("<div id=\"BLOBCalculatorPieDiv\" class=\"server_select\" style=\"display:none\">");
            writer.Write("  <span id='pieSel' style='margin-left:0px;margin-top:10px;'>");
            writer.Write("      <label class=\"title_1\">Archiver Plan:</label>");
            writer.Write("      <input id='BLOBPieSelect' />");
            writer.Write("  </span>");
            writer.Write("</div>");


            // Two floated placeholders, left and right, sit inside one hidden pie container. Their
            // ids correspond in name to the two pie captions that GetLanguageResources sends.
            writer.Write(" <div  class=\"pieDiv\" id=\"planPie\" style=\"display:none\">");
            writer.Write("  <div id=\"dataBeforeArchiving\" style=\"float:left;\"></div>");
            writer.Write("  <div id=\"dataAfterArchiving\" style=\"float:right;\"></div>");
            writer.Write(" </div>");

            // Passes this control's UniqueID to InitLanauageResource when the window loads.
            // Assigning window.onload replaces any handler set earlier through that same property,
            // and a later assignment would replace this one.
            writer.Write("<script>window.onload=function(){ InitLanauageResource('" + UniqueID + "'); }</script>");

            // Called last, so any output from the base class follows all the markup written above.
            base.Render(writer);
        }

        /// <summary>
        /// Entry point for the XML requests. The root node's type attribute picks the handler, and
        /// the match is exact and case-sensitive; a type value matching no case returns null. The
        /// Get handlers return a BLOB_Response or null, and UpdateDatabase returns null on every
        /// path. For example, a root with type BlobPrediction and mode 1 reaches GetRuleForecast
        /// through GetForecast.
        /// </summary>
        public Object HandleRequest(string arg)
        {
            // This method has no try block, so any exception from parsing the argument here goes
            // up to the caller. Failures inside the handlers, by contrast, are logged there.
            AveMessageNode rootNode = AveMessageNode.FromXmlString(arg);
            switch (rootNode.Attributes["type"])
            {
                // Reads nothing from the node. The reply carries the label dictionary, the static
                // resource object and the server info.
                case "loadLanguageResources"://全局请求
                    return GetLanguageResources();
                case "BLOBScopesRequest":
                    return GetBLOBScopes(rootNode);
                case "BLOBPlansRequest":
                    return GetBLOBPlans(rootNode);
                case "BlobStorageScopeRequest":
                    return GetBlobStorageScopeInfo(rootNode);
                
                case "BlobStoragePlanRequest":
                    return GetBlobStoragePlanInfo(rootNode);
                // BlobPrediction is routed again on its mode attribute inside GetForecast.
                // BlobStoragePlanRequest goes straight to GetBlobStoragePlanInfo, which also
                // forwards a mode.
                case "BlobPrediction":
                    return GetForecast(rootNode);
                case "BLOB_UpdateDatabase":
                    return UpdateDatabase(rootNode);
                default:
                    return null;
            }
        }

        #region "update page data in sql server database"

        /// <summary>
        /// Forwards a profile and a time filter to the remote delegate's exportDatasheet method and
        /// only logs the outcome. It reads profileId, startTime, endTime, interval and timeUnit
        /// from the request node and sends them as typed RemotingDto entries. The values pass
        /// through as the strings received, with interval and timeUnit tagged int. Every path,
        /// whether success, an empty reply or an exception, returns null.
        /// </summary>
        private BLOB_Response UpdateDatabase(AveMessageNode request)
        {
            // Exceptions from building or sending the message are logged at Error level and are
            // not rethrown to HandleRequest.
            try
            {

                AveMessageNode wpnode = new AveMessageNode("Request")
                        .AddSubNode(new AveMessageNode("ClientWebPartRequest")
                            .AddAttribute("className", "com.ralmeno.zeus.report.service.impl.infrastructure.infrastructurereports.BlobCalculatorWebPartDelegate")
                            .AddAttribute("methodName", "exportDatasheet")
                            .AddSubNode(new AveMessageNode("Arguments")
                                .AddSubNode(new AveMessageNode("Argument")
                                    .AddAttribute("type", "com.ralmeno.zeus.rpc.dto.BlobStorageRequestDto")
                                    .AddSubNode(new AveMessageNode("RemotingDto")
                                        .AddAttribute("name", "profileId")
                                        .AddAttribute("value", request.Attributes["profileId"])
                                        .AddAttribute("type", "String"))
                                    .AddSubNode(new AveMessageNode("RemotingDto")
                                        .AddAttribute("type", "com.ralmeno.zeus.rpc.dto.StorageTimeFilterDto")
                                        .AddAttribute("name", "timeFilter")
                                        .AddSubNode(new AveMessageNode("RemotingDto")
                                            .AddAttribute("name", "startTime")
                                            .AddAttribute("value", request.Attributes["startTime"])
                                            .AddAttribute("type", "String"))
                                        .AddSubNode(new AveMessageNode("RemotingDto")
                                            .AddAttribute("name", "endTime")
                                            .AddAttribute("value", request.Attributes["endTime"])
                                            .AddAttribute("type", "String"))
                                        .AddSubNode(new AveMessageNode("RemotingDto")
                                            .AddAttribute("name", "interval")
                                            .AddAttribute("value", request.Attributes["interval"])
                                            .AddAttribute("type", "int"))
                                        .AddSubNode(new AveMessageNode("RemotingDto")
                                            .AddAttribute("name", "timeUnit")
                                            .AddAttribute("value", request.Attributes["timeUnit"])
                                            .AddAttribute("type", "int"))
                                    )
                                )
                            )
                        );

                // The reply is only tested for null or empty and its content is never parsed, so
                // any non-empty reply passes without a log entry.
                string response = ReportCenterMessage.GetResponseMessage(wpnode.ToString());                
                if (string.IsNullOrEmpty(response))
                {
                    WebPartUtility.m_Log.Error("update page Traffic data to sql server database error,and norrezo return string value is null");                                      
                }
            }
            catch (Exception e)
            {
                // ToString on the exception puts its type, message and stack trace into the log
                // line.
                WebPartUtility.m_Log.Error(string.Format("Update Uss data to sql server database error ,with error message [{0}]",e.ToString()));
            }

            return null;
        }

        #endregion

        /// <summary>
        /// 获取资源文件内容
        /// </summary>
        private BLOB_Response GetLanguageResources()
        {
            // Overwrites the static server info, which is shared across requests, before building
            // the response. The same value goes to the page as NorreZoReportServer.
            ReportCenterMessage.mServerInfo = ReportCenterMessage.GetServerPortAndName();
            // Builds the reply from three sources: the static m_Resource, the server info just
            // stored, and one dictionary of labels read through resourceMgr. Nothing in this
            // method catches exceptions, so a failure propagates out through HandleRequest.
            BLOB_Response response = new BLOB_Response();
            // Each handler stamps its own DataType string on the response; this one is
            // LanguageResourceInfo.
            response.DataType = "LanguageResourceInfo";
            response.BLOBCalculatorResource = m_Resource;
            response.NorreZoReportServer = ReportCenterMessage.mServerInfo;

            // Dictionary.Add throws ArgumentException on a repeated key, so every key below must
            // stay unique. The values come from resourceMgr.GetString, which returns null for a
            // resource name it cannot find and does not throw.
            response.Resources = new System.Collections.Generic.Dictionary<string, string>();

            #region " Profile Settings "
            // Keys and resource names differ: for example, the key lastAccessedTime reads
            // lat_lastAccessedTime. Renaming a resource means changing the second argument only;
            // the key stays what the response exposes.
            response.Resources.Add("lastAccessedTime", resourceMgr.GetString("lat_lastAccessedTime"));
            response.Resources.Add("siteCollection", resourceMgr.GetString("lat_siteCollection"));
            response.Resources.Add("siteCollectionURL", resourceMgr.GetString("lat_siteCollectionURL"));
            response.Resources.Add("title", resourceMgr.GetString("lat_title"));
            response.Resources.Add("lastAccessedBy", resourceMgr.GetString("lat_lastAccessedBy"));
            response.Resources.Add("sitesinSiteCollection", resourceMgr.GetString("lat_sitesinSiteCollection"));
            response.Resources.Add("siteURL", resourceMgr.GetString("lat_siteURL"));
            // sites reads CommonSitesString, a different naming scheme from the lat_ entries above
            // it.
            response.Resources.Add("sites", resourceMgr.GetString("CommonSitesString"));

            //common
            response.Resources.Add("items", resourceMgr.GetString("com_all_items"));
            response.Resources.Add("loading", resourceMgr.GetString("com_all_loading"));
            response.Resources.Add("selectOne", resourceMgr.GetString("com_all_selectone"));
            response.Resources.Add("selectAll", resourceMgr.GetString("com_all_selectall"));
            // numbercannotexceed here and numbercannotexceed_end further down are two separate
            // keys with separate resources.
            response.Resources.Add("numbercannotexceed", resourceMgr.GetString("lat_numbercannotexceed"));
            response.Resources.Add("nodataavailableforchart", resourceMgr.GetString("lat_nodataavailableforchart"));
            response.Resources.Add("makesureAuditenabled", resourceMgr.GetString("lat_makesureAuditenabled"));
            response.Resources.Add("selectonenode", resourceMgr.GetString("lat_selectonenode"));
            response.Resources.Add("numbercannotexceed_end", resourceMgr.GetString("lat_numbercannotexceed_end"));
            response.Resources.Add("ok", resourceMgr.GetString("com_all_ok"));
            response.Resources.Add("cancel", resourceMgr.GetString("com_all_cancel"));
            response.Resources.Add("type", resourceMgr.GetString("com_all_type"));
            response.Resources.Add("from", resourceMgr.GetString("com_all_from"));
            response.Resources.Add("to", resourceMgr.GetString("com_all_to"));
            // time comes from CommonTimeString, not from a com_all_ name like its neighbours.
            response.Resources.Add("time", resourceMgr.GetString("CommonTimeString"));
            // com_all_details is read here under the key details and again at the end under
            // CommonDetailsString. This is allowed because only the keys must be distinct, not the
            // resource names.
            response.Resources.Add("details", resourceMgr.GetString("com_all_details"));
            #endregion

            #region " checkout documents "
            response.Resources.Add("checkOutDocuments", resourceMgr.GetString("cod_checkOutDocuments")); //CheckedOutDocuments
            response.Resources.Add("NumberofCOD", resourceMgr.GetString("cod_NumberofCOD"));// Number of Checked-Out Documents
            #endregion

            #region " uss "
            response.Resources.Add("size", resourceMgr.GetString("uss_table_size"));// size (MB)
            #endregion

            #region "Grid "  "com_all_table_pages"
            response.Resources.Add("pages", resourceMgr.GetString("com_all_table_pages"));
            response.Resources.Add("of", resourceMgr.GetString("CommonOfString"));
            #endregion

            #region " months "
            // Twelve month keys, written as capitalized English names, each map to the com_all_
            // resource of the same month.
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
            #endregion

            #region " week "
            // Seven weekday keys starting with Sunday, each read from a two-letter com_all_
            // resource.
            response.Resources.Add("Su", resourceMgr.GetString("com_all_su"));
            response.Resources.Add("Mo", resourceMgr.GetString("com_all_mo"));
            response.Resources.Add("Tu", resourceMgr.GetString("com_all_tu"));
            response.Resources.Add("We", resourceMgr.GetString("com_all_we"));
            response.Resources.Add("Th", resourceMgr.GetString("com_all_th"));
            response.Resources.Add("Fr", resourceMgr.GetString("com_all_fr"));
            response.Resources.Add("Sa", resourceMgr.GetString("com_all_sa"));
            #endregion

            response.Resources.Add("showcalendar", resourceMgr.GetString("com_all_showcalendar"));

            #region "com_title_hour com_title_minute com_title_second" "CommonHour",CommonMinute,CommonSecond
            // Hour reads p_t_a_hour, Minute reads com_title_minute and Second reads
            // CommonSecondString. The three come from differently named resources despite the
            // region heading.
            response.Resources.Add("Hour", resourceMgr.GetString("p_t_a_hour"));
            response.Resources.Add("Minute", resourceMgr.GetString("com_title_minute"));
            response.Resources.Add("Second", resourceMgr.GetString("CommonSecondString"));
            #endregion

            #region "com_title_lastMonth com_title_nextMonth com_title_lastMonth"
            // These four keys read the com_title_ resources of matching names. The heading above
            // lists lastMonth twice, but LastMonth, NextMonth, LastYear and NextYear are all
            // added.
            response.Resources.Add("LastMonth", resourceMgr.GetString("com_title_lastMonth"));
            response.Resources.Add("NextMonth", resourceMgr.GetString("com_title_nextMonth"));
            response.Resources.Add("LastYear", resourceMgr.GetString("com_title_lastYear"));
            response.Resources.Add("NextYear", resourceMgr.GetString("com_title_nextYear"));
            #endregion

            #region "CommonTheEndTimeShouldEarlyCurrentTime"
            // The key earlyThanCurrentTime, and laterThanEndTime further down, are shorter than
            // the resource names they read.
            response.Resources.Add("earlyThanCurrentTime", resourceMgr.GetString("CommonTheEndTimeShouldEarlyCurrentTime"));
            #endregion

            #region "theSpecifiedTime"
            response.Resources.Add("theSpecifiedTime", resourceMgr.GetString("CommonTheSpecifiedTime"));
            #endregion

            #region "CommonTheStartTimeShouldLaterEndTime"
            response.Resources.Add("laterThanEndTime", resourceMgr.GetString("CommonTheStartTimeShouldLaterEndTime"));
            #endregion

            //blobcalculator
            response.Resources.Add("archivePlan", resourceMgr.GetString("blob_archivePlan")); //Archiver Plan
            // The blob_ entries hold the calculator's own texts, and the trailing comments give
            // the English wording of each one.
            response.Resources.Add("sqlDatabase", resourceMgr.GetString("blob_sqlDatabase")); //SQL Database
            response.Resources.Add("databaseName", resourceMgr.GetString("blob_databaseName")); //Database Name
            response.Resources.Add("dataSize", resourceMgr.GetString("blob_dataSize")); //Data Size(MB)

            response.Resources.Add("externalDevice", resourceMgr.GetString("blob_externalDevice")); //External Device
            response.Resources.Add("logicalDeviceName", resourceMgr.GetString("blob_logicalDeviceName")); //Logical Device Name
            response.Resources.Add("physicalDeviceName", resourceMgr.GetString("blob_physicalDeviceName")); //Physical Device Name

            response.Resources.Add("redZone", resourceMgr.GetString("blob_redZone")); //Red Zone(Red Line)
            response.Resources.Add("orangeZone", resourceMgr.GetString("blob_orangeZone")); //Orange Zone(Orange Line)
            response.Resources.Add("greenZone", resourceMgr.GetString("blob_greenZone")); //Green Zone(Green Line)
            response.Resources.Add("prediction", resourceMgr.GetString("blob_prediction")); //Forecast(Blue Line)
            response.Resources.Add("pleaseselectaplan", resourceMgr.GetString("blob_pleaseselectaplan")); //Please select an Archiver Plan to start using BLOB Calculator.
            response.Resources.Add("pleaseselectanode", resourceMgr.GetString("blob_pleaseselectanode")); //Please select an SQL Database or an External Device node to start using BLOB Calculator.
            response.Resources.Add("documentSize", resourceMgr.GetString("blob_documentSize")); //Document Size(GB)
           
            //-----PIE
            response.Resources.Add("allocationofDataBeforeArchiving", resourceMgr.GetString("blob_allocationofDataBeforeArchiving")); //Allocation of Data Before Archiving
            response.Resources.Add("allocationofDataAfterArchiving", resourceMgr.GetString("blob_allocationofDataAfterArchiving")); //Allocation of Data After Archiving

            //-----FORCAST
            response.Resources.Add("blobcalculator", resourceMgr.GetString("blob_blobcalculator"));//BLOB Calculator
            response.Resources.Add("storageCapacity", resourceMgr.GetString("blob_storageCapacity")); //Storage Capacity
            response.Resources.Add("expectedThresholdDate", resourceMgr.GetString("blob_expectedThresholdDate")); //Expected Threshold Date
            response.Resources.Add("normalForecastAlert", resourceMgr.GetString("blob_normalForecastAlert"));//If SQL Database is set up in different devices, it must be assigned a forecast separately. You can switch the Device ID to get each forecast.
            response.Resources.Add("rule", resourceMgr.GetString("blob_rule")); //If "Delete" and "Compress" actions are performed on external storage at the same time, the storage saving will be less than selected rule.
            response.Resources.Add("storageSavingSize", resourceMgr.GetString("blob_storageSavingSize"));//Storage Saving Size(GB)
            response.Resources.Add("changeTestPlanAlert", resourceMgr.GetString("blob_changeTestPlanAlert")); //The fit function only provides references for users. If SQL Database is set up in different devices, it must be assigned a forecast separately. You can switch the Device ID to get each forecast.
            response.Resources.Add("descendingOrder", resourceMgr.GetString("blob_descendingOrder")); //descending order

             // The second key that reads com_all_details, alongside details above.
             response.Resources.Add("CommonDetailsString", resourceMgr.GetString("com_all_details")); //"Details"

            // Returned without checking for null values, so a resource missing from the chosen
            // language arrives as a key with a null value.
            return response;
        }

        /// <summary>
        /// get Scope
        /// </summary>
        /// <param name="request"></param>
        private BLOB_Response GetBLOBScopes(AveMessageNode request)
        {
            // Fetches the storage tree profiles. The response is created before the try, so on
            // failure the same object is returned with whatever was filled so far. DataType and
            // ScopesInfo may still be unset if the failure happened early.
            BLOB_Response response = new BLOB_Response();
            try
            {
                // The request carries no arguments, only the delegate class and
                // getBlobStorageTreeProfiles as the method name. The request parameter is not
                // read.
                string tempStr = new AveMessageNode("Request")
                        .AddSubNode(new AveMessageNode("ClientWebPartRequest")
                            .AddAttribute("className", "com.ralmeno.zeus.report.service.impl.infrastructure.infrastructurereports.BlobCalculatorWebPartDelegate")
                            .AddAttribute("methodName", "getBlobStorageTreeProfiles")).ToString();


                string tempStr1 = ReportCenterMessage.GetResponseMessage(tempStr);
                AveMessageNode resultNode = AveMessageNode.FromXmlString(tempStr1);
                // Steps two levels down, the first child and then its first child, to reach the
                // list node. This expects at least one child at each level; a shorter tree ends in
                // the catch below.
                resultNode = resultNode.ChildNodes[0].ChildNodes[0];

                response.DataType = "BlobScopes";
                response.ScopesInfo = new System.Collections.Generic.List<BLOB_Scopes>();

                BLOB_Scopes tempBLOBScopes; 

                // Each child of the list node becomes one BLOB_Scopes. Its entries are matched on
                // their name attribute: id fills ScopeId, name fills ScopeName, and anything else
                // is ignored. For example, entries id=7, name=Farm A and size=3 yield ScopeId 7
                // and ScopeName Farm A. A repeated id within one child overwrites the earlier
                // value.
                foreach (AveMessageNode childNode in resultNode.ChildNodes)
                {
                    tempBLOBScopes = new BLOB_Scopes();                                        
                    foreach (AveMessageNode messageNode in childNode.ChildNodes)
                    {        
                        switch (messageNode.Attributes["name"])
                        {
                            case "id":
                                tempBLOBScopes.ScopeId = messageNode.Attributes["value"];
                                break;
                            case "name":
                                tempBLOBScopes.ScopeName = messageNode.Attributes["value"];
                                break;
                            default:
                                break;
                        }                        
                    }
                    // Added even when neither id nor name was found, so an entry can have both
                    // fields unset.
                    response.ScopesInfo.Add(tempBLOBScopes);
                
                }

              

            }
            catch (Exception e)
            {
                // Logged at Info level, whereas UpdateDatabase logs at Error.
                WebPartUtility.m_Log.Info(e.ToString());
            }

            return response;
        }

        /// <summary>
        /// get plans
        /// </summary>
        /// <param name="request"></param>
        private BLOB_Response GetBLOBPlans(AveMessageNode request)
        {
            // Same flow as GetBLOBScopes, but it calls getTestRunProfiles. The plans come back in
            // the same BLOB_Scopes shape in ScopesInfo, so only the DataType BlobPlans sets the
            // two replies apart.
            BLOB_Response response = new BLOB_Response();
            try
            {
                string tempStr = new AveMessageNode("Request")
                        .AddSubNode(new AveMessageNode("ClientWebPartRequest")
                            .AddAttribute("className", "com.ralmeno.zeus.report.service.impl.infrastructure.infrastructurereports.BlobCalculatorWebPartDelegate")
                            .AddAttribute("methodName", "getTestRunProfiles")).ToString();


                string tempStr1 = ReportCenterMessage.GetResponseMessage(tempStr);
               
                AveMessageNode resultNode = AveMessageNode.FromXmlString(tempStr1);
                resultNode = resultNode.ChildNodes[0].ChildNodes[0];

                response.DataType = "BlobPlans";
                response.ScopesInfo = new System.Collections.Generic.List<BLOB_Scopes>();

                BLOB_Scopes tempBLOBScopes;

                // Mapping is identical to GetBLOBScopes: id and name entries are read per child,
                // other names are skipped, and partial entries are still added.
                foreach (AveMessageNode childNode in resultNode.ChildNodes)
                {
                    tempBLOBScopes = new BLOB_Scopes();
                    foreach (AveMessageNode messageNode in childNode.ChildNodes)
                    {
                        switch (messageNode.Attributes["name"])
                        {
                            case "id":
                                tempBLOBScopes.ScopeId = messageNode.Attributes["value"];
                                break;
                            case "name":
                                tempBLOBScopes.ScopeName = messageNode.Attributes["value"];
                                break;
                            default:
                                break;
                        }
                    }
                    response.ScopesInfo.Add(tempBLOBScopes);

                }

                

            }
            catch (Exception e)
            {
                WebPartUtility.m_Log.Info(e.ToString());
            }

            return response;
        }

        /// <summary>
        /// get BlobStorageInfo with mode = storageScope
        /// </summary>
        /// <param name="request"></param>
        private BLOB_Response GetBlobStorageScopeInfo(AveMessageNode request)
        {
            // Asks getBlobStorageInfo for one scope's storage data over a time range and converts
            // the reply into a BlobStorageDtoForWebPart. Unlike the scope and plan lists, a
            // failure here returns null, not a partly filled response.
            BLOB_Response response = new BLOB_Response();
            try
            {

                // The scope is read from the scopeId attribute but sent under the name profileId.
                // startTime and endTime go as strings, and interval and timeUnit are tagged int.
                // This is the same argument shape UpdateDatabase builds, except that
                // UpdateDatabase reads profileId.
                string tempStr = new AveMessageNode("Request")
                       .AddSubNode(new AveMessageNode("ClientWebPartRequest")
                           .AddAttribute("className", "com.ralmeno.zeus.report.service.impl.infrastructure.infrastructurereports.BlobCalculatorWebPartDelegate")
                           .AddAttribute("methodName", "getBlobStorageInfo")
                           .AddSubNode(new AveMessageNode("Arguments")
                               .AddSubNode(new AveMessageNode("Argument")
                                   .AddAttribute("type", "com.ralmeno.zeus.rpc.dto.BlobStorageRequestDto")
                                   .AddSubNode(new AveMessageNode("RemotingDto")
                                       .AddAttribute("name", "profileId")
                                       .AddAttribute("value", request.Attributes["scopeId"])
                                       .AddAttribute("type", "String"))
                                   .AddSubNode(new AveMessageNode("RemotingDto")
                                       .AddAttribute("type", "com.ralmeno.zeus.rpc.dto.StorageTimeFilterDto")
                                       .AddAttribute("name", "timeFilter")
                                       .AddSubNode(new AveMessageNode("RemotingDto")
                                           .AddAttribute("name", "startTime")
                                           .AddAttribute("value", request.Attributes["startTime"])
                                           .AddAttribute("type", "String"))
                                       .AddSubNode(new AveMessageNode("RemotingDto")
                                           .AddAttribute("name", "endTime")
                                           .AddAttribute("value", request.Attributes["endTime"])
                                           .AddAttribute("type", "String"))
                                       .AddSubNode(new AveMessageNode("RemotingDto")
                                           .AddAttribute("name", "interval")
                                           .AddAttribute("value", request.Attributes["interval"])
                                           .AddAttribute("type", "int"))
                                       .AddSubNode(new AveMessageNode("RemotingDto")
                                           .AddAttribute("name", "timeUnit")
                                           .AddAttribute("value", request.Attributes["timeUnit"])
                                           .AddAttribute("type", "int"))
                                   )
                               )
                           )
                       ).ToString();

                string tempStr1 = ReportCenterMessage.GetResponseMessage(tempStr);
                AveMessageNode resultNode = AveMessageNode.FromXmlString(tempStr1);
                resultNode = resultNode.ChildNodes[0].ChildNodes[0];
              
                response.DataType = "BlobStorageInfo";
                // This placeholder is replaced at the end by tempBLOBScopes, which collects the
                // parsed fields.
                response.BlobStorageDto = new BlobStorageDtoForWebPart();

                BlobStorageDtoForWebPart tempBLOBScopes = new BlobStorageDtoForWebPart();
                // Top-level children are matched by name: dataList, detailList, timeLabel and
                // unit. Any other name is skipped, and a name seen twice replaces the earlier
                // value.
                foreach (AveMessageNode messageNode in resultNode.ChildNodes)
                {
                    switch (messageNode.Attributes["name"])
                    {
                        // dataList is a list of series: each child is one series and each
                        // grandchild's value is one number. For example, children holding 1,2,3
                        // and 4,5 give [[1,2,3],[4,5]]. Double.Parse throws on a non-numeric value
                        // such as an empty string, which sends the whole call to the catch and a
                        // null result.
                        case "dataList":
                            //datalist
                            System.Collections.Generic.List<System.Collections.Generic.List<double>> dataList = new System.Collections.Generic.List<System.Collections.Generic.List<double>>();

                            foreach (AveMessageNode subChildNode in messageNode.ChildNodes)//child first
                            {
                                System.Collections.Generic.List<double> subDataList = new System.Collections.Generic.List<double>();
                                foreach (AveMessageNode subSubChildNode in subChildNode.ChildNodes) //child's child
                                {
                                    subDataList.Add(Double.Parse(subSubChildNode.Attributes["value"]));
                                }
                                dataList.Add(subDataList);
                            }
                            tempBLOBScopes.dataList = dataList;
                            break;
                        // detailList has three levels: a list of groups, each group a list of
                        // records, each record a set of named fields. For example, a group of two
                        // records yields a two-element list of BlobStorageDto.
                        case "detailList":                            
                            System.Collections.Generic.List<System.Collections.Generic.List<BlobStorageDto>> detailList = new System.Collections.Generic.List<System.Collections.Generic.List<BlobStorageDto>>();
                            //detailList==[detailListA,detailListB,...]

                            foreach (AveMessageNode subChildNode in messageNode.ChildNodes) //child
                            {
                                //child of child
                                System.Collections.Generic.List<BlobStorageDto> subDetailList = new System.Collections.Generic.List<BlobStorageDto>();//detailListA==[BlobStorageDtoA,BlobStorageDtoB,...] 

                                foreach (AveMessageNode subSubChildNode in subChildNode.ChildNodes)//childofchild's child
                                {//detailListA==[BlobStorageDtoA,BlobStorageDtoB,...] 
                                    // =======BlobStorageDto===================                                                       
                                    BlobStorageDto subDetailNode = new BlobStorageDto();//BlobStorageDtoA
                                    // Fields are matched on their name attribute and copied into
                                    // the record. The case labels must equal the reply's names
                                    // character for character, logcialDevice included. Names not
                                    // listed are left out of the record.
                                    foreach (AveMessageNode subSubSubChildNode in subSubChildNode.ChildNodes)//BlobStorageDtoA's child:attribute
                                    {
                                        switch (subSubSubChildNode.Attributes["name"])
                                        {

                                            case "collectTimeText":
                                                subDetailNode.collectTimeText = subSubSubChildNode.Attributes["value"];
                                                break;
                                            case "contentDbSize":
                                                // contentDbSize is stored in dbSizeInUnit and
                                                // externalSize in edSizeInUnit, not in fields of the
                                                // same name. Both go through long.Parse, so a
                                                // decimal such as 1.5 throws and the whole call
                                                // returns null.
                                                subDetailNode.dbSizeInUnit = long.Parse(subSubSubChildNode.Attributes["value"]);
                                                break;
                                            case "database":
                                                subDetailNode.database = subSubSubChildNode.Attributes["value"];
                                                break;
                                            case "externalSize":
                                                subDetailNode.edSizeInUnit = long.Parse(subSubSubChildNode.Attributes["value"]);
                                                break;
                                            case "farmName":
                                                subDetailNode.farmName = subSubSubChildNode.Attributes["value"];
                                                break;
                                            case "fullPath":
                                                subDetailNode.fullPath = subSubSubChildNode.Attributes["value"];
                                                break;
                                            case "logcialDevice":
                                                subDetailNode.logcialDevice = subSubSubChildNode.Attributes["value"];
                                                break;
                                            case "physicalDevice":
                                                subDetailNode.physicalDevice = subSubSubChildNode.Attributes["value"];
                                                break;
                                            case "physicalDeviceDetails":
                                                subDetailNode.physicalDeviceDetails = subSubSubChildNode.Attributes["value"];
                                                break;
                                            case "siteCollection":
                                                subDetailNode.siteCollection = subSubSubChildNode.Attributes["value"];
                                                break;
                                            case "typeId":
                                                // typeId goes through int.Parse; a value outside the
                                                // int range throws OverflowException and ends in the
                                                // catch.
                                                subDetailNode.typeId = int.Parse(subSubSubChildNode.Attributes["value"]);
                                                break;
                                            default:
                                                break;
                                            // dont't need time ,unit,size

                                        }
                                    }
                                    subDetailList.Add(subDetailNode);
                                }
                                detailList.Add(subDetailList);
                            }
                            tempBLOBScopes.detailList = detailList;
                            break;
                        // timeLabel keeps each child's value as text, in reply order. Nothing
                        // checks its length against the dataList series.
                        case "timeLabel":                          
                            System.Collections.Generic.List<string> timeLabel = new System.Collections.Generic.List<string>();
                            foreach (AveMessageNode subChildNodeTwo in messageNode.ChildNodes)
                            {
                                timeLabel.Add(subChildNodeTwo.Attributes["value"]);
                            }
                            tempBLOBScopes.timeLabel = timeLabel;
                            break;
                        // unit is read from this node's own value attribute, not from its
                        // children.
                        case "unit":
                            tempBLOBScopes.unit = messageNode.Attributes["value"];                            
                            break;
                        default:
                            break;
                    }
                }

                // Replaces the empty placeholder set earlier. This return is inside the try, so
                // the catch's null is the only other outcome.
                response.BlobStorageDto = tempBLOBScopes;

                return response;
            }
            catch (Exception e)
            {
                // Any exception, from the remote call down to a single bad number, ends here with
                // a log entry and a null result, so the caller gets no partial data.
                WebPartUtility.m_Log.Info(e.ToString());
                return null;
            }          

        }

        /// <summary>
        /// get BlobStorageInfo with mode = storagePlan
        /// </summary>
        /// <param name="request"></param>
        private BLOB_Response GetBlobStoragePlanInfo(AveMessageNode request)
        {
            // Calls the delegate's forcast method with the request's mode and profileId. It keeps
            // only the resultForWebPart part of the reply, as a flat list of BlobStorageDto with
            // their test run histories. DataType is BlobTestRunPrediction, and any failure returns
            // null.
            BLOB_Response response = new BLOB_Response();
            try
            {

                // mode is passed through unchecked as an int-tagged value. The normal and rule
                // forecasts call the same method name with an extra pointsString or rulesString
                // argument.
                string tempStr = new AveMessageNode("Request")
                       .AddSubNode(new AveMessageNode("ClientWebPartRequest")
                           .AddAttribute("className", "com.ralmeno.zeus.report.service.impl.infrastructure.infrastructurereports.BlobCalculatorWebPartDelegate")
                           .AddAttribute("methodName", "forcast")
                           .AddSubNode(new AveMessageNode("Arguments")
                               .AddSubNode(new AveMessageNode("Argument")
                                   .AddAttribute("type", "com.ralmeno.zeus.rpc.dto.BlobForecastRequestDto")
                                   .AddSubNode(new AveMessageNode("RemotingDto")
                                       .AddAttribute("name", "mode")
                                       .AddAttribute("value", request.Attributes["mode"])
                                       .AddAttribute("type", "int"))

                                       .AddSubNode(new AveMessageNode("RemotingDto")
                                       .AddAttribute("name", "profileId")
                                       .AddAttribute("value", request.Attributes["profileId"])
                                       .AddAttribute("type", "String"))
                                   
                               )                               
                           )
                       ).ToString();

                string tempStr1 = ReportCenterMessage.GetResponseMessage(tempStr);
                AveMessageNode resultNode = AveMessageNode.FromXmlString(tempStr1);
                resultNode = resultNode.ChildNodes[0].ChildNodes[0];
                response.DataType = "BlobTestRunPrediction";
                response.BlobForecastResponse = new BlobForecastResponseDto();

                BlobForecastResponseDto tempBlobForecastResponseDto = new BlobForecastResponseDto();
                // Only children named resultForWebPart are read. If more than one appears, each
                // recreates the list, so only the last one's records remain.
                foreach (AveMessageNode messageNode in resultNode.ChildNodes)//input rulesPredictionResultArray[4]
                {
                    if (messageNode.Attributes["name"].Equals("resultForWebPart"))//input rule
                    {
                        tempBlobForecastResponseDto.resultForWebPart = new System.Collections.Generic.List<BlobStorageDto>();

                        foreach (AveMessageNode subChildNode in messageNode.ChildNodes)//input rulesPredictionResult[4]
                        {
                            // Each child is one storage record. Here contentDbSize and
                            // externalSize go into fields of the same name, unlike in
                            // GetBlobStorageScopeInfo, where they are renamed.
                            BlobStorageDto subBlobStorageDto = new BlobStorageDto();
                            foreach (AveMessageNode subSubChildNode in subChildNode.ChildNodes)
                            {
                                switch (subSubChildNode.Attributes["name"])
                                {
                                    case "contentDbSize":
                                        subBlobStorageDto.contentDbSize = long.Parse(subSubChildNode.Attributes["value"]);
                                        break;
                                    case "externalSize":
                                        subBlobStorageDto.externalSize = long.Parse(subSubChildNode.Attributes["value"]);
                                        break;
                                    case "fullPath":
                                        subBlobStorageDto.fullPath = subSubChildNode.Attributes["value"];
                                        break;
                                    case "planId":
                                        subBlobStorageDto.planId = subSubChildNode.Attributes["value"];
                                        break;
                                    case "planName":
                                        subBlobStorageDto.planName = subSubChildNode.Attributes["value"];
                                        break;
                                    // testRunInfoList nests one level deeper: each child is one
                                    // test run whose time, testRunDataSize and dataExpired entries
                                    // fill a TestBackupInfoDto. For example, time=1000,
                                    // testRunDataSize=20 and dataExpired=False give time 1000,
                                    // size 20 and expired false. bool.Parse accepts True and False
                                    // in any letter case.
                                    case "testRunInfoList":
                                        subBlobStorageDto.testRunInfoList = new System.Collections.Generic.List<TestBackupInfoDto>();
                                        foreach (AveMessageNode subSubChildSubChildNode in subSubChildNode.ChildNodes)//"time,testRunDataSize,dataExpired"
                                        {
                                            TestBackupInfoDto subSubTestBackupInfoDto = new TestBackupInfoDto();
                                            foreach (AveMessageNode subSubChildSubChildFinalNode in subSubChildSubChildNode.ChildNodes)//time,testRunDataSize,dataExpired
                                            {
                                                switch (subSubChildSubChildFinalNode.Attributes["name"])
                                                {
                                                    case "dataExpired":
                                                        subSubTestBackupInfoDto.dataExpired = bool.Parse(subSubChildSubChildFinalNode.Attributes["value"]);
                                                        break;
                                                    case "testRunDataSize":
                                                        // testRunDataSize is parsed as int while time is
                                                        // parsed as long. A size beyond the int range throws
                                                        // OverflowException, and the method returns null.
                                                        subSubTestBackupInfoDto.testRunDataSize = int.Parse(subSubChildSubChildFinalNode.Attributes["value"]);
                                                        break;
                                                    case "time":
                                                        subSubTestBackupInfoDto.time = long.Parse(subSubChildSubChildFinalNode.Attributes["value"]);
                                                        break;
                                                    default:
                                                        break;
                                                }
                                            }
                                            subBlobStorageDto.testRunInfoList.Add(subSubTestBackupInfoDto);
                                        }//end of testruninfoList
                                        break;
                                    // This switch has no default branch, but names it does not
                                    // list are still skipped, as in the other readers.
                                    case "typeId":
                                        subBlobStorageDto.typeId = int.Parse(subSubChildNode.Attributes["value"]);
                                        break;

                                }
                            }
                       
                            // Added after all entries are read, so a record missing some names
                            // keeps the default values for those fields.
                            tempBlobForecastResponseDto.resultForWebPart.Add(subBlobStorageDto);
                        }
                    }
                }
                

                response.BlobForecastResponse = tempBlobForecastResponseDto;

                return response;
            }
            catch (Exception e)
            {
                WebPartUtility.m_Log.Info(e.ToString());               
                return null;
            }

        }

        /// <summary>
        /// Routes on the mode attribute string: "0" goes to the normal forecast and "1" to the rule
        /// forecast. Any other value, such as "2", returns null without contacting the server.
        /// </summary>
        private BLOB_Response GetForecast(AveMessageNode request)
        {
            switch (request.Attributes["mode"])
            {
                case "0":
                      return GetNormalForecast(request);
                case "1":
                    return GetRuleForecast(request);
                default:
                    return null;
            }
        }


        /// <summary>
        /// get forcast with mode = normal(the first one radio button checked)
        /// </summary>
        /// <param name="request"></param>
        private BLOB_Response GetNormalForecast(AveMessageNode request)
        {
            // Sends mode, profileId and the request's point attribute, as pointsString, to
            // forcast, then fills dbForecast and extForecast from the reply. The two are parsed by
            // identical code, so a change to one case list should be mirrored in the other.
            BLOB_Response response = new BLOB_Response();
            try
            {

                string tempStr = new AveMessageNode("Request")
                       .AddSubNode(new AveMessageNode("ClientWebPartRequest")
                           .AddAttribute("className", "com.ralmeno.zeus.report.service.impl.infrastructure.infrastructurereports.BlobCalculatorWebPartDelegate")
                           .AddAttribute("methodName", "forcast")
                           .AddSubNode(new AveMessageNode("Arguments")
                               .AddSubNode(new AveMessageNode("Argument")
                                   .AddAttribute("type", "com.ralmeno.zeus.rpc.dto.BlobForecastRequestDto")
                                   .AddSubNode(new AveMessageNode("RemotingDto")
                                       .AddAttribute("name", "mode")
                                       .AddAttribute("value", request.Attributes["mode"])
                                       .AddAttribute("type", "int"))
                                   
                                    .AddSubNode(new AveMessageNode("RemotingDto")
                                       .AddAttribute("name", "profileId")
                                       .AddAttribute("value", request.Attributes["profileId"])
                                       .AddAttribute("type", "String"))
                                   .AddSubNode(new AveMessageNode("RemotingDto")
                                       .AddAttribute("name", "pointsString")
                                       .AddAttribute("value", request.Attributes["point"])
                                       .AddAttribute("type", "String"))
                               )

                           )
                       ).ToString();
              
                string tempStr1 = ReportCenterMessage.GetResponseMessage(tempStr);
                AveMessageNode resultNode = AveMessageNode.FromXmlString(tempStr1);
                // Same two-level descent as the other readers, with the same expectation of at
                // least one child at each level.
                resultNode = resultNode.ChildNodes[0].ChildNodes[0];
                response.DataType = "BlobNormalPrediction";
                response.BlobForecastResponse = new BlobForecastResponseDto();
                
                BlobForecastResponseDto tempBlobForecastResponseDto = new BlobForecastResponseDto();
                // Top-level children other than dbForecast and extForecast fall through the switch
                // unused. If either is absent, that field of the result is never assigned.
                foreach (AveMessageNode messageNode in resultNode.ChildNodes)
                {                    
                    switch (messageNode.Attributes["name"])
                    {                        
                        case "dbForecast":                           
                            tempBlobForecastResponseDto.dbForecast = new ForecastSampleDto();
                            // Each child is one named property of the forecast sample. The scalar
                            // ones (maxSize, name, storageCapibility, timeUnit) use the node's own
                            // value. The list ones (data, time, barPoints, barPointsMB,
                            // forecastPoints, forecastPointsMB) use their children's values in
                            // order.
                            foreach (AveMessageNode subChildNode in messageNode.ChildNodes)//model data
                            {
                                string tempSubName = subChildNode.Attributes["name"];
                                switch (tempSubName)
                                {                                   
                                    // Only data filters out the literal string "null". For
                                    // example, values 1.5, null and 2 give [1.5, 2], so data can
                                    // end up shorter than time. In the bar and forecast lists the
                                    // same string would reach double.Parse, throw, and make the
                                    // method return null.
                                    case "data":
                                        tempBlobForecastResponseDto.dbForecast.data = new System.Collections.Generic.List<double>();                                         
                                        foreach (AveMessageNode subSubChildNode in subChildNode.ChildNodes)
                                        {
                                            if (!subSubChildNode.Attributes["value"].Equals("null"))
                                            {
                                                tempBlobForecastResponseDto.dbForecast.data.Add(double.Parse(subSubChildNode.Attributes["value"]));
                                            }
                                        }                                       
                                        break;
                                    // maxSize and storageCapibility are parsed as double and
                                    // timeUnit as int. The label storageCapibility must match the
                                    // reply's spelling exactly.
                                    case "maxSize":
                                        tempBlobForecastResponseDto.dbForecast.maxSize = double.Parse(subChildNode.Attributes["value"]);
                                        break;
                                    case "name":                                        
                                        tempBlobForecastResponseDto.dbForecast.name = subChildNode.Attributes["value"];
                                        break;
                                    case "storageCapibility":
                                        tempBlobForecastResponseDto.dbForecast.storageCapibility = double.Parse(subChildNode.Attributes["value"]);
                                        break;
                                    case "time":
                                        tempBlobForecastResponseDto.dbForecast.time = new System.Collections.Generic.List<string>();
                                        foreach (AveMessageNode subSubChildNode in subChildNode.ChildNodes)
                                        {
                                            tempBlobForecastResponseDto.dbForecast.time.Add(subSubChildNode.Attributes["value"]);
                                        } 
                                        break;
                                    case "timeUnit":
                                        tempBlobForecastResponseDto.dbForecast.timeUnit = int.Parse(subChildNode.Attributes["value"]);
                                        break;
                                    // barPoints and barPointsMB, like forecastPoints and
                                    // forecastPointsMB, are filled independently, and nothing
                                    // checks that a pair has equal lengths.
                                    case "barPoints":                                      
                                        tempBlobForecastResponseDto.dbForecast.barPoints = new System.Collections.Generic.List<double>(); 
                                        foreach (AveMessageNode subSubChildNode in subChildNode.ChildNodes)
                                        {
                                            tempBlobForecastResponseDto.dbForecast.barPoints.Add(double.Parse(subSubChildNode.Attributes["value"]));
                                        }
                                        break;
                                    case "barPointsMB":                                        
                                        tempBlobForecastResponseDto.dbForecast.barPointsMB = new System.Collections.Generic.List<double>();
                                        foreach (AveMessageNode subSubChildNode in subChildNode.ChildNodes)
                                        {
                                            tempBlobForecastResponseDto.dbForecast.barPointsMB.Add(double.Parse(subSubChildNode.Attributes["value"]));
                                        }
                                        break;
                                    case "forecastPoints":
                                        tempBlobForecastResponseDto.dbForecast.forecastPoints = new System.Collections.Generic.List<double>();
                                        foreach (AveMessageNode subSubChildNode in subChildNode.ChildNodes)
                                        {
                                            tempBlobForecastResponseDto.dbForecast.forecastPoints.Add(double.Parse(subSubChildNode.Attributes["value"]));
                                        }
                                        break;
                                    case "forecastPointsMB":
                                        tempBlobForecastResponseDto.dbForecast.forecastPointsMB = new System.Collections.Generic.List<double>();
                                        foreach (AveMessageNode subSubChildNode in subChildNode.ChildNodes)
                                        {
                                            tempBlobForecastResponseDto.dbForecast.forecastPointsMB.Add(double.Parse(subSubChildNode.Attributes["value"]));
                                        }
                                        break;

                                    default:
                                        break;
                                }
                            }

                            break;
                        // extForecast repeats the dbForecast parsing, case for case, into its own
                        // ForecastSampleDto.
                        case "extForecast":
                            tempBlobForecastResponseDto.extForecast = new ForecastSampleDto();
                            foreach (AveMessageNode subChildNode in messageNode.ChildNodes)//model data
                            {
                                string tempSubName = subChildNode.Attributes["name"];
                                switch (tempSubName)
                                {
                                    // Same filtering as dbForecast data: the string "null" is
                                    // skipped, and any other non-numeric value throws.
                                    case "data":
                                        tempBlobForecastResponseDto.extForecast.data = new System.Collections.Generic.List<double>();
                                        foreach (AveMessageNode subSubChildNode in subChildNode.ChildNodes)
                                        {
                                            if (!subSubChildNode.Attributes["value"].Equals("null"))
                                            {
                                                tempBlobForecastResponseDto.extForecast.data.Add(double.Parse(subSubChildNode.Attributes["value"]));
                                            }
                                        } 
                                        break;
                                    case "maxSize":
                                        tempBlobForecastResponseDto.extForecast.maxSize = double.Parse(subChildNode.Attributes["value"]);
                                        break;
                                    case "name":
                                        tempBlobForecastResponseDto.extForecast.name = subChildNode.Attributes["value"];
                                        break;
                                    case "storageCapibility":
                                        tempBlobForecastResponseDto.extForecast.storageCapibility = double.Parse(subChildNode.Attributes["value"]);
                                        break;
                                    case "time":
                                        tempBlobForecastResponseDto.extForecast.time = new System.Collections.Generic.List<string>();
                                        foreach (AveMessageNode subSubChildNode in subChildNode.ChildNodes)
                                        {
                                            tempBlobForecastResponseDto.extForecast.time.Add(subSubChildNode.Attributes["value"]);
                                        } 
                                        break;
                                    case "timeUnit":
                                        tempBlobForecastResponseDto.extForecast.timeUnit = int.Parse(subChildNode.Attributes["value"]);
                                        break;
                                    case "barPoints":
                                        tempBlobForecastResponseDto.extForecast.barPoints = new System.Collections.Generic.List<double>();
                                        foreach (AveMessageNode subSubChildNode in subChildNode.ChildNodes)
                                        {
                                            tempBlobForecastResponseDto.extForecast.barPoints.Add(double.Parse(subSubChildNode.Attributes["value"]));
                                        } 
                                        break;
                                    case "barPointsMB":
                                        tempBlobForecastResponseDto.extForecast.barPointsMB = new System.Collections.Generic.List<double>();
                                        foreach (AveMessageNode subSubChildNode in subChildNode.ChildNodes)
                                        {
                                            tempBlobForecastResponseDto.extForecast.barPointsMB.Add(double.Parse(subSubChildNode.Attributes["value"]));
                                        } 
                                        break;
                                    case "forecastPoints":
                                        tempBlobForecastResponseDto.extForecast.forecastPoints = new System.Collections.Generic.List<double>();
                                        foreach (AveMessageNode subSubChildNode in subChildNode.ChildNodes)
                                        {
                                            tempBlobForecastResponseDto.extForecast.forecastPoints.Add(double.Parse(subSubChildNode.Attributes["value"]));
                                        } 
                                        break;
                                    case "forecastPointsMB":
                                        tempBlobForecastResponseDto.extForecast.forecastPointsMB = new System.Collections.Generic.List<double>();
                                        foreach (AveMessageNode subSubChildNode in subChildNode.ChildNodes)
                                        {
                                            tempBlobForecastResponseDto.extForecast.forecastPointsMB.Add(double.Parse(subSubChildNode.Attributes["value"]));
                                        } 
                                        break;

                                    default:
                                        break;
                                }
                            }

                            break;

                    }
                }

                // Returned with DataType BlobNormalPrediction; the catch below turns any failure
                // into null.
                response.BlobForecastResponse = tempBlobForecastResponseDto;                

                return response;
            }
            catch (Exception e)
            {
                WebPartUtility.m_Log.Info(e.ToString());               
                return null;
            }
           
        }

        /// <summary>
        /// get forcast with mode = rule(the third one radio button checked)        
        /// </summary>
        /// <param name="request"></param>
        private BLOB_Response GetRuleForecast(AveMessageNode request)
        {
            // Sends mode, profileId and the request's point attribute, here under the name
            // rulesString, to forcast. It reads back the rules list as DocumentRule entries and
            // returns null on any failure.
            BLOB_Response response = new BLOB_Response();
            try
            {

                string tempStr = new AveMessageNode("Request")
                       .AddSubNode(new AveMessageNode("ClientWebPartRequest")
                           .AddAttribute("className", "com.ralmeno.zeus.report.service.impl.infrastructure.infrastructurereports.BlobCalculatorWebPartDelegate")
                           .AddAttribute("methodName", "forcast")
                           .AddSubNode(new AveMessageNode("Arguments")
                               .AddSubNode(new AveMessageNode("Argument")
                                   .AddAttribute("type", "com.ralmeno.zeus.rpc.dto.BlobForecastRequestDto")
                                   .AddSubNode(new AveMessageNode("RemotingDto")
                                       .AddAttribute("name", "mode")
                                       .AddAttribute("value", request.Attributes["mode"])
                                       .AddAttribute("type", "int"))
                                 
                                         .AddSubNode(new AveMessageNode("RemotingDto")
                                       .AddAttribute("name", "profileId")
                                       .AddAttribute("value", request.Attributes["profileId"])
                                       .AddAttribute("type", "String"))
                                   .AddSubNode(new AveMessageNode("RemotingDto")
                                       .AddAttribute("name", "rulesString")
                                       .AddAttribute("value", request.Attributes["point"])
                                       .AddAttribute("type", "String"))
                               )

                           )
                       ).ToString();

                string tempStr1 = ReportCenterMessage.GetResponseMessage(tempStr);
                AveMessageNode resultNode = AveMessageNode.FromXmlString(tempStr1);
                resultNode = resultNode.ChildNodes[0].ChildNodes[0];
                response.DataType = "BlobRulePrediction";
                response.BlobForecastResponse = new BlobForecastResponseDto();

                BlobForecastResponseDto tempBlobForecastResponseDto = new BlobForecastResponseDto();
                foreach (AveMessageNode messageNode in resultNode.ChildNodes)
                {

                    // Only the rules child is read. A second rules child would recreate the list
                    // and drop the first one's entries.
                    if (messageNode.Attributes["name"].Equals("rules"))
                    {
                        tempBlobForecastResponseDto.rules = new System.Collections.Generic.List<DocumentRule>();  

                        foreach (AveMessageNode subChildNode in messageNode.ChildNodes)//rulePredict
                        {
                            // Each rule takes contentDbSize and externalSize as long and size and
                            // unit as int, and other names are skipped. For example, entries
                            // contentDbSize=500, externalSize=200, size=10 and unit=2 give a rule
                            // holding those four values.
                            DocumentRule subDocumentRule = new DocumentRule();
                            foreach (AveMessageNode subSubChildNode in subChildNode.ChildNodes)
                            {
                                switch (subSubChildNode.Attributes["name"])
                                {
                                    case "contentDbSize":
                                        subDocumentRule.contentDbSize = long.Parse(subSubChildNode.Attributes["value"]);
                                        break;
                                    case "externalSize":
                                        subDocumentRule.externalSize = long.Parse(subSubChildNode.Attributes["value"]);
                                        break;
                                    case "size":
                                        subDocumentRule.size = int.Parse(subSubChildNode.Attributes["value"]);
                                        break;
                                    case "unit":
                                        subDocumentRule.unit = int.Parse(subSubChildNode.Attributes["value"]);
                                        break;
                                    default:
                                        break;
                                }

                            }
                            // Rules are kept in reply order, and each child adds one entry even if
                            // none of its names matched.
                            tempBlobForecastResponseDto.rules.Add(subDocumentRule);
                        }

                    }
                }

                response.BlobForecastResponse = tempBlobForecastResponseDto;

                return response;
            }
            catch (Exception e)
            {
                // Same Info-level logging and null result as the other forecast methods.
                WebPartUtility.m_Log.Info(e.ToString());
                return null;
            }
        }

    
    }
}

/*
 * Defines plain data-holder classes for report responses and one SharePoint web part,
 * StorageTrendsAction, that emits the static shell of a report page. When the page initializes,
 * the web part picks a localized ResourceManager and adds a block of CSS and JavaScript links to
 * the page header. When it renders, it writes fixed HTML with a profile picker, an Actions panel
 * (export, print, chart-type links) and a Settings panel (time window, interval, rows per page,
 * edit/OK/cancel buttons), with every label pulled from that ResourceManager. The markup carries
 * element ids and onclick handlers that call functions such as openOrCloseAction, editTime and
 * setTime, so page script must supply them. The response classes are only public fields with no
 * behavior.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Security.Principal; 

using Microsoft.SharePoint;
using Microsoft.SharePoint.Utilities;
using Microsoft.SharePoint.WebControls;
using Microsoft.SharePoint.WebPartPages;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using ElsaRio;

namespace ElsaRio
{
    /// <summary>
    /// Groups what one response carries: server details, a string-to-string map, scope choices,
    /// result pages and the current web and site context. Every member is a public field with no
    /// logic, so all filling and reading happens outside this class.
    /// </summary>
    public class LAT_Response
    {
        public ServerInfo NorreZoReportServer;
        public Dictionary<string, string> Resources;
        public Resource LastAccessedTimeResource;
        public string DataType;
        /// <summary>
        /// Each scope holds its id, name and type as strings, with no parsing or checking here.
        /// </summary>
        public List<LAT_Scopes> ScopesInfo;
        public List<LAT_ResultDto> DataList;
        public CurrentWebInfo WebPartCurrentInfo;
        public CurrentSiteInfo WebPartCurrentSiteInfo;
    }

    public class LAT_Scopes
    {
        public string ScopeId;
        public string ScopeName;
        public string ScopeType;
    }

    /// <summary>
    /// Carries one site collection's own row (siteCollectionData) next to a page of rows
    /// (onePageData), plus a nested table in siteDatas, so one result can hold two separately paged
    /// lists.
    /// </summary>
    public class LAT_ResultDto
    {
        /// <summary>
        /// Starts at 1, so a result whose count is never assigned still reports one page; nothing
        /// here compares it with onePageData.Count.
        /// </summary>
        public int totalPageNumber = 1;
        public string siteCollectionUrl;
        /// <summary>
        /// A single string, not a list, so how several URLs would be packed into it is decided
        /// wherever it is filled.
        /// </summary>
        public string disableAuditUrls;
        public LastAccessedTimeDataDto siteCollectionData;
        public List<LastAccessedTimeDataDto> onePageData;
        public List<string> filterUsers;
        public ReportCenterTableDto siteDatas;
    }

    public class ReportCenterTableDto
    {
        public int totalPageNumber = 1;
        public List<LastAccessedTimeDataDto> onePageData;

        /// <summary>
        /// Each string key owns its own list of filterableColumnsDto; a missing key simply has no
        /// entry, and Dictionary.Add throws on a duplicate key.
        /// </summary>
        public Dictionary<string, List<filterableColumnsDto>> filterableColumns;
    }

    /// <summary>
    /// All five values are strings, accessedTime included, so the date format and the meaning of
    /// accessedLevel are set by whoever fills them, not by this type.
    /// </summary>
    public class LastAccessedTimeDataDto
    {
        public string url;
        public string title;
        public string accessedTime;
        public string accessedUser;
        public string accessedLevel;
    }

    /// <summary>
    /// A web part that renders only client-side scaffolding: no data is loaded on the server, and
    /// every report value shown is left for page script to fill into the ids written below.
    /// </summary>
    public class StorageTrendsAction : JalnoRia.GaldaLorWebPartBase
    {
        /// <summary>
        /// Holds the concatenated link tags; created in OnInit and placed in the page header so the
        /// styles and scripts load in the head rather than inside the web part body.
        /// </summary>
        private System.Web.UI.LiteralControl mJsAddCssFiles;
        /// <summary>
        /// Stays null until OnInit runs, so RenderContents depends on OnInit having run first or
        /// every GetString call would throw NullReferenceException.
        /// </summary>
        private System.Resources.ResourceManager resourceMgr = null;

        protected override void OnInit(EventArgs e)
        {
            // Set before anything else in OnInit so the manager is ready for RenderContents later
            // in the page life cycle.
            resourceMgr = GetResourceManager();
            mJsAddCssFiles = new LiteralControl();
            // The links are written in dependency order: the yahoo base script before
            // yahoo-dom-event, element and calendar, and AUICore before AUI_UI, so reordering
            // could leave later scripts without what they need.
            mJsAddCssFiles.Text = WebPartUtility.LinkCss("myCalendar/assets/calendar.css")
                               + WebPartUtility.LinkJavaScript("yahoo/yahoo-min.js")
                               + WebPartUtility.LinkJavaScript("yahoo-dom-event/yahoo-dom-event.js")
                               + WebPartUtility.LinkJavaScript("element/element-beta-min.js")
                               + WebPartUtility.LinkJavaScript("myCalendar/calendar.js")
                               + WebPartUtility.LinkCss("myCalendar/assets/calendar.css")
                               + WebPartUtility.LinkCss("ReportCenterMain.css")
                               + WebPartUtility.LinkCss("infrastructure/infrastructurereports/StorageTrends.css")
                               + WebPartUtility.LinkCss("AUI/css/AUICoreBlue.css")
                               + WebPartUtility.LinkJavaScript("AUI/lib/AUICore.js")
                               + WebPartUtility.LinkJavaScript("AUI/lib/AUI_UI.js");
            // Page.Header is null unless the page's head element runs on the server, and this line
            // would then throw.
            Page.Header.Controls.Add(mJsAddCssFiles);
            // The base class init runs after the header links and resource manager are in place.
            base.OnInit(e);
        }

        protected override void RenderContents(HtmlTextWriter writer)
        {
            // Output from the base class is written first, so this markup always comes after it.
            base.RenderContents(writer);
            // Exposes the control's UniqueID to script under a fixed element id, so script can
            // find this web part's server-side name.
            writer.Write("<input type='hidden' value='"+this.UniqueID+"' id='S_T_ACTION_WEBPART_ID'>");
            writer.Write("<div class=\"actionDiv\">");
            writer.Write("<div id=\"S_T_ProfilesDiv\" style=\"float:left;width:560px;margin-left:20px;margin-top:7px;height:30px;\">");
            // The profile selector is an empty input; its options are not written here and must
            // come from script.
            writer.Write("<span class=\"title_1\">" + resourceMgr.GetString("com_all_profiles") + ":</span>&nbsp;<input id=\"s_t_profile_select_1\" />");
            writer.Write("");
            writer.Write("</div>");
            writer.Write(" <div id=\"pnlAction_storage\" class=\"pnlChild\" style=\"width:300px;float:right;border:0px;\">");
            // The toggle image calls openOrCloseAction with 'S_T_ActionDiv', the id of the next
            // div, so renaming either one breaks the collapse behavior.
            writer.Write("  <div class=\"newActionTitle\"><img onclick=\"openOrCloseAction('S_T_ActionDiv')\" class=\"NewActionOpenImg\" src=\"" + WebPartUtility.LinkImage("NewActionOpen.png") + "\"/><span>" + resourceMgr.GetString("com_all_action") + "</span></div>");
            writer.Write("  <div class=\"newActionContent\" id=\"S_T_ActionDiv\">");
            writer.Write("   <table cellpadding=\"2\" cellspacing=\"2\">");
            writer.Write("    <tr>");
            writer.Write("     <td><img src=\"" + WebPartUtility.LinkImage("NewExportScreen.png") + "\" /></td>");
            // The export spans get ids but no onclick, so clicking them does nothing unless script
            // attaches handlers by those ids.
            writer.Write("     <td><span id=\"spanExportSc\" class=\"title_2\" style=\"cursor:hand;\">" + resourceMgr.GetString("com_all_export_screen") + "</span></td>");
            writer.Write("    </tr>");
            writer.Write("    <tr>");
            writer.Write("     <td><img src=\"" + WebPartUtility.LinkImage("NewExportDataSheet.png") + "\" /></td>");
            writer.Write("     <td><span id=\"spanExportDt\" class=\"title_2\" style=\"cursor:hand;\">" + resourceMgr.GetString("com_all_export_data") + "</span></td>");
            writer.Write("    </tr>");
            writer.Write("    <tr>");
            writer.Write("     <td><img src=\"" + WebPartUtility.LinkImage("NewPrint.png") + "\" /></td>");
            // Print needs no script of its own: window.print opens the browser's print dialog for
            // the whole page.
            writer.Write("     <td><span id=\"spanPrint\" class=\"title_2\" style=\"cursor:hand;\" onclick=window.print();>" + resourceMgr.GetString("com_all_print") + "</span></td>");
            writer.Write("    </tr>");
            writer.Write("    <tr>");
            writer.Write("     <td><img src=\"" + WebPartUtility.LinkImage("NewDisplay.png") + "\" /></td>");
            writer.Write("     <td><span class=\"title_2\">" + resourceMgr.GetString("com_all_display") + "</span></td>");
            writer.Write("    </tr>");
            writer.Write("    <tr>");
            writer.Write("     <td></td>");
            writer.Write("     <td>");
            writer.Write("      <table class=\"text_2\">");
            writer.Write("       <tr>");
            writer.Write("        <td>" + resourceMgr.GetString("s_t_chart_title") + ":</td>");
            // The line and bar links pass 2 and 1 to their handlers, and document.body.focus()
            // moves focus off the anchor after the click.
            writer.Write("        <td><a class=\"normalLineChart\" id=\"aLineChart\" onclick=\"clickLineChart(2);document.body.focus()\" href=\"#\"></a></td>");
            writer.Write("        <td><a class=\"normalBarChart\" id=\"aBarChart\" onclick=\"clickBarChart(1);document.body.focus()\" href=\"#\"></a></td>");
            writer.Write("       </tr>");
            // These chart-choice rows start hidden with display:none, and nothing on the server
            // shows them, so any display is left to page script.
            writer.Write("       <tr id=\"sitesPic\" style=\"display:none;\" >");
            writer.Write("        <td>" + resourceMgr.GetString("s_t_bar_top") + ":</td>");
            writer.Write("        <td><a class=\"normalBarChart\" id=\"aSiteBar\"  href=\"#\"></a></td><td></td><td></td>");
            writer.Write("       </tr>");
            writer.Write("       <tr id=\"contentsPic\" style=\"display:none;\" >");
            writer.Write("        <td>" + resourceMgr.GetString("s_t_pie_top") + ":</td>");
            writer.Write("        <td><a class=\"normalPieChart\" id=\"aPieChart\" onclick=\"document.body.focus()\" href=\"#\"></a></td><td></td><td></td><td></td>");
            writer.Write("       </tr>");
            writer.Write("       <tr id=\"sizePic\" style=\"display:none;\" >");
            writer.Write("        <td>" + resourceMgr.GetString("s_t_type_title") + ":</td>");
            writer.Write("        <td><a class=\"normalBarChart\" id=\"aSizeBar\"  href=\"#\"></a></td><td></td><td></td>");
            writer.Write("       </tr>");
            writer.Write("       <tr id=\"numPic\" style=\"display:none;\" >");
            writer.Write("        <td>" + resourceMgr.GetString("s_t_num_title") + ":</td>");
            writer.Write("        <td><a class=\"normalPieChart\" id=\"aNumChart\" onclick=\"document.body.focus()\" href=\"#\"></a></td><td></td><td></td><td></td>");
            writer.Write("       </tr>");
            writer.Write("       <tr id=\"SCPic\" style=\"display:none;\" >");
            writer.Write("        <td>" + resourceMgr.GetString("s_t_AllocationofSiteCollections") + ":</td>");
            writer.Write("        <td><a class=\"activeBarChart\" id=\"aSCPicBar\"  href=\"#\"></a></td><td></td><td></td>");
            writer.Write("       </tr>");
            writer.Write("       <tr id=\"CDBPic\" style=\"display:none;\" >");
            writer.Write("        <td>" + resourceMgr.GetString("s_t_AllocationofContentDatabaseFiles") + ":</td>");
            writer.Write("        <td><a class=\"activePieChart\" id=\"aCDBPicChart\" onclick=\"document.body.focus()\" href=\"#\"></a></td><td></td><td></td><td></td>");
            writer.Write("       </tr>");
            writer.Write("       <tr id=\"siteCountPic\" style=\"display:none;\" >");
            writer.Write("        <td>" + resourceMgr.GetString("s_t_AllocationbySiteCount") + ":</td>");
            writer.Write("        <td><a class=\"activeBarChart\" id=\"asiteCountPicBar\"  href=\"#\"></a></td><td></td><td></td>");
            writer.Write("       </tr>");
            writer.Write("       <tr id=\"occupancyPic\" style=\"display:none;\" >");
            writer.Write("        <td>" + resourceMgr.GetString("s_t_AllocationbySiteOccupancy") + ":</td>");
            writer.Write("        <td><a class=\"activePieChart\" id=\"aoccupancyPicChart\" onclick=\"document.body.focus()\" href=\"#\"></a></td><td></td><td></td><td></td>");
            writer.Write("       </tr>");
            writer.Write("      </table>");
            writer.Write("     </td>");
            writer.Write("    </tr>");
            writer.Write("   </table>");
            writer.Write("  </div><!-- end class bd -->");
            writer.Write(" </div><!-- end Actions -->");
            writer.Write(" <div class=\"pnlChild\" style=\"width:300px;float:right;border:0px;\">");
            // Same toggle pattern as the Actions panel, tied to 'S_T_SettingDiv' on the following
            // div.
            writer.Write("  <div class=\"newActionTitle\"><img onclick=\"openOrCloseAction('S_T_SettingDiv')\" class=\"NewActionOpenImg\" src=\"" + WebPartUtility.LinkImage("NewActionOpen.png") + "\"/><span>" + resourceMgr.GetString("com_all_settings") + "</span></div>");
            writer.Write("  <div class=\"newActionContent\" id=\"S_T_SettingDiv\">");
            writer.Write("   <div id=\"normalSetting\" style=\"display:block;\">");
            writer.Write("    <table cellpadding=\"2\" cellspacing=\"2\">");
            writer.Write("     <tr>");
            // These image paths are hard-coded under /_layouts rather than built with
            // WebPartUtility.LinkImage, so they do not follow whatever base path LinkImage uses.
            writer.Write("      <td><img src=\"/_layouts/RalmeNo/ReportCenter/Img/NewClock.png\" /></td>");
            writer.Write("      <td width=\"160px\"><span class=\"title_2\">" + resourceMgr.GetString("com_all_timewindow") + "</span></td>");
            writer.Write("     </tr>");
            writer.Write("    </table>");
            writer.Write("    <table  cellpadding=\"2\" cellspacing=\"2\">");
            writer.Write("     <tr>");
            writer.Write("      <td width=\"25px\">&nbsp;&nbsp;&nbsp;&nbsp;</td>");
            writer.Write("      <td width=\"220px\">");
            writer.Write("       <table class=\"text_2\">");
            writer.Write("        <tr>");
            writer.Write("         <td>" + resourceMgr.GetString("com_all_from") + ":</td>");
            writer.Write("         <td>");
            // The fromTime label is the visible value, and the input and calendar icon beside it
            // sit in a hidden span until edit mode reveals them; the To row repeats this layout.
            writer.Write("          <label id=\"fromTime\"></label>");
            writer.Write("          <span style=\"display:none;\">");
            writer.Write("           <span type=\"text\" id=\"fromInput\" size=\"12\" readonly=\"true\" ></span>");
            writer.Write("           <label style=\"width: 20px;\">");
            writer.Write("            <img id=\"fromTimeIcon\" src=\"/_layouts/RalmeNo/ReportCenter/Img/cal.gif\" style=\"border:1px solid black;cursor:pointer;\"  />");
            writer.Write("           </label>");
            writer.Write("          </span>");
            writer.Write("         </td>");
            writer.Write("        </tr>");
            writer.Write("        <tr>");
            writer.Write("         <td>" + resourceMgr.GetString("com_all_to") + ":</td>");
            writer.Write("         <td>");
            writer.Write("          <label id=\"toTime\"></label>");
            writer.Write("          <span style=\"display:none;\">");
            writer.Write("           <span type=\"text\" id=\"toInput\" size=\"12\" readonly=\"true\" ></span>");
            writer.Write("           <label style=\"width: 20px;\"><img id=\"toTimeIcon\" src=\"/_layouts/RalmeNo/ReportCenter/Img/cal.gif\" style=\"border:1px solid black;cursor: pointer;\"  /></label>");
            writer.Write("          </span>");
            writer.Write("         </td>");
            writer.Write("        </tr>");
            writer.Write("        <tr>");
            writer.Write("         <td>" + resourceMgr.GetString("com_all_interval") + ":</td>");
            writer.Write("         <td>");
            // The label starts as "1" plus the localized days word, a default that script can
            // replace.
            writer.Write("          <span id=\"interval\">1 " + resourceMgr.GetString("s_t_interval_days") + "</span>");
            writer.Write("          <span  style=\"height:100%;display:none;\">");
            writer.Write("           <span id=\"interval_num\" type='text' style='width:30px;'></span>");
            writer.Write("           <span id=\"interval_unit\" type='select'>");
            writer.Write("          \t<dl id=\"interval_unit_list\" class=\"AUISelectList\">");
            // Days is marked selected, which matches the "1 days" text shown above.
            writer.Write("                  <dd value=\"2\" selected='true'>" + resourceMgr.GetString("s_t_interval_days") + "</dd>");
            writer.Write("                  <dd value=\"3\" >" + resourceMgr.GetString("s_t_interval_weeks") + "</dd>");
            writer.Write("                  <dd value=\"4\">" + resourceMgr.GetString("s_t_interval_months") + "</dd>");
            writer.Write("              </dl>");
            writer.Write("           </span>");
            writer.Write("          </span>");
            writer.Write("         </td>");
            writer.Write("        </tr>");
            writer.Write("       </table>");
            writer.Write("      </td>");
            writer.Write("     </tr>");
            writer.Write("    </table>");
            writer.Write("    <table cellpadding=\"2\" cellspacing=\"2\">");
            writer.Write("     <tr>");
            writer.Write("      <td><span style=\"padding-left:5px\"><img src=\"/_layouts/RalmeNo/ReportCenter/Img/NewRuler.png\" /></span></td>");
            writer.Write("      <td width=\"157px\"><span class=\"title_2\">" + resourceMgr.GetString("com_all_axisrules") + "</span></td>");
            writer.Write("     </tr>");
            writer.Write("    </table>");
            writer.Write("    <table cellpadding=\"2\" cellspacing=\"2\">");
            writer.Write("     <tr>");
            writer.Write("      <td width=\"25px\">&nbsp;&nbsp;&nbsp;&nbsp;</td>");
            writer.Write("      <td align='left'>");
            writer.Write("       <table class=\"text_2\" >");
            writer.Write("        <tr>");
            writer.Write("         <td>" + resourceMgr.GetString("com_all_display") + ":</td>");
            writer.Write("         <td>");
            // The page size shown starts at 10, while the editable pageNum field next to it stays
            // hidden until edit mode.
            writer.Write("          <span id=\"perPage\"><nobr><label id=\"pageNumber\">10</label><label>&nbsp;" + resourceMgr.GetString("com_all_perpage") + "</label></nobr></span>");
            writer.Write("          <span style=\"display:none;\">");
            writer.Write("           <span type='text' id=\"pageNum\" width=30 size=\"2\"></span>");
            writer.Write("           <label>" + resourceMgr.GetString("com_all_perpage") + "</label>");
            writer.Write("          </span>");
            writer.Write("         </td>");
            writer.Write("        </tr>");
            writer.Write("       </table>");
            writer.Write("      </td>");
            writer.Write("     </tr>");
            writer.Write("    </table>");
            writer.Write("<table align=\"right\">");
            writer.Write("<tr>");
            writer.Write("        <td style='padding-left:50px' align=\"right\" width=\"120px\">");
            // Only the Edit button starts visible; editTime, setTime and cancelEdit are expected
            // to swap it with the hidden OK and Cancel buttons. Each text attribute is split over
            // three writes, so the localized label sits between the opening and closing quotes.
            writer.Write("         <span id=\"editAxis\" type=\"sbutton\" onclick=\"editTime()\" text=\"");
            writer.Write(resourceMgr.GetString("com_all_edit"));
            writer.Write("         \"></span>");
            writer.Write("<table ><tr><td align=\"right\">");
            writer.Write("         <span id=\"saveTime\" style=\"display:none;\" type=\"sbutton\" onclick=\"setTime()\" text=\"");
            writer.Write(resourceMgr.GetString("com_all_ok"));
            writer.Write("         \"></span>");
            writer.Write("</td>");
            writer.Write("<td align=\"right\">");
            writer.Write("         <span id=\"deleteTime\" style=\"display:none;\" type=\"sbutton\" onclick=\"cancelEdit()\" text=\"");
            writer.Write(resourceMgr.GetString("com_all_cancel"));
            writer.Write("         \"></span>");
            writer.Write("</td></tr></table>");
            writer.Write("        </td>");
            writer.Write("      </tr>");
            writer.Write("</table>");

            writer.Write("   </div>");
            writer.Write("  </div><!-- end class bd -->");
            writer.Write("  <div class=\"ft\"></div>");
            writer.Write(" </div><!-- end class pnlChild -->");
            writer.Write("</div>");
            // An empty, absolutely placed container with z-index 50 so a calendar drawn into it
            // can float above the panels.
            writer.Write("<div id=\"myCalId\" style=\"position:absolute;z-index:50\"></div><!-- For Calendar -->");
        }


        /// <summary>
        /// Builds a new ResourceManager on each call, choosing the resource class from the
        /// SharePoint language code.
        /// </summary>
        private System.Resources.ResourceManager GetResourceManager()
        {
            uint lang = WebPartUtility.SPLanguage;
            // 1041 is the Windows locale id for Japanese; any other value, including zero or an
            // unexpected id, falls back to the English resources.
            if (lang == 1041)
            {
                return new System.Resources.ResourceManager(typeof(ElsaRio.LanguageResources.Resource_jp));
            }
            return new System.Resources.ResourceManager(typeof(ElsaRio.LanguageResources.Resource_en_us));
        }
    }

    /// <summary>
    /// Shapes a line-chart response: a profile list for selection, chart series, the server and
    /// context info, and a map of localized strings.
    /// </summary>
    public class S_UResponse
    {
        public string DataType;
        public bool IsDerby;
        /// <summary>
        /// Defaults to true, so a response reports licenses as valid unless something sets the
        /// field to false.
        /// </summary>
        public bool Licenses = true;
        public Dictionary<string, string> Resources;
        public List<S_UProfileData> Profiles;
        
        /// <summary>
        /// One entry per charted series, each keyed by Url and holding its own list of points.
        /// </summary>
        public List<S_ULineChartData> LCData;
        
        public ServerInfo NorreZoReportServer;
        public CurrentWebInfo WebPartCurrentInfo;
        public CurrentSiteInfo WebPartCurrentSiteInfo;
    }

    public class S_UProfileData
    {
        public string Name;
        public string ID;
        /// <summary>
        /// Level is kept as an int beside each profile's Name and ID; nothing here limits its
        /// range.
        /// </summary>
        public int Level;
    }

    /// <summary>
    /// Pairs a Url with its ordered points; the list order is whatever the filler supplies, since
    /// nothing here sorts by Time.
    /// </summary>
    public class S_ULineChartData
    {
        public string Url;
        public List<S_UPointData> Points;
    }

    public class S_UPointData
    {
        /// <summary>
        /// Actions is a long, so large counts fit past the int range, while Time stays a string
        /// whose format comes from the data source.
        /// </summary>
        public long Actions;
        public string Time;
        public string Url;
    }
}

/*
 * Builds the HTML of an ASP.NET web part with a scope picker and two collapsible panels: one with
 * export and print actions, and one with graph settings for a from/to time window. OnInit runs
 * first in the page lifecycle. It adds the calendar, widget and style sheet links to the page
 * header and picks a resource manager from the site language. Render then reads every visible
 * caption through that manager. The elements it writes carry fixed ids and starting display
 * states, and this class attaches no behaviour to them beyond the header toggles.
 */
using System;
using System.Web.UI;
using System.Web.UI.WebControls.WebParts;
using System.Runtime.InteropServices;

using System.Resources;

namespace ElsaRio
{
    /// <summary>
    /// The fixed Guid gives the class a stable type identity through
    /// System.Runtime.InteropServices, independent of the build.
    /// </summary>
    [Guid("bc8e1b5d-8057-472b-99f7-3a4fceee9c50")]
    public class LastAccessedTimeActionWebpart : JalnoRia.GaldaLorWebPartBase
    {
        /// <summary>
        /// Writes the whole panel as raw HTML strings and calls base.Render last, so any output of
        /// the base class follows this markup. All localized captions come from resourceMgr, which
        /// is only assigned in OnInit, so the lifecycle order OnInit-before-Render is required.
        /// </summary>
        protected override void Render(HtmlTextWriter writer)
        {
            // Exposes the server-side UniqueID of this control to the page under the fixed element
            // id S_U_ACTION_WEBPART_ID.
            writer.Write("<input type='hidden' value='" + UniqueID + "' id='S_U_ACTION_WEBPART_ID' />");
            writer.Write("<div class=\"pnlContainer\">");
            writer.Write("<div id=\"LastAccessedTimeScopesDiv\" class=\"server_select\">");
            // The scope label and input start hidden with display:none, and nothing in this class
            // makes them visible.
            writer.Write("  <span id='noControlScope' style='display:none;margin-left:0px;margin-top:10px;'>");
            writer.Write("      <label class=\"title_1\">" + resourceMgr.GetString("lat_scopeName") + "</label>");
            writer.Write("      <input id='LastAccessedTimeScopesSelect' />");
            writer.Write("  </span>");
            writer.Write("</div>");

            writer.Write(" <div class=\"pnlChild\" style=\"border:0px\">");
            // The header image passes 'LAT_ActionDiv' to openOrCloseAction, and that string must
            // match the id of the content div written next. Renaming one without the other breaks
            // the toggle.
            writer.Write("  <div class=\"newActionTitle\"><img onclick=\"openOrCloseAction('LAT_ActionDiv')\" class=\"NewActionOpenImg\" src=\"" + WebPartUtility.LinkImage("NewActionOpen.png") + "\"/><span>" + resourceMgr.GetString("com_all_action") + "</span></div>");
            writer.Write("  <div class=\"newActionContent\" id=\"LAT_ActionDiv\">");
            writer.Write("   <table cellpadding=\"0\" cellspacing=\"0\" style=\"table-layout:auto\">");

            writer.Write("    <tr>");
            // Each action row pairs a 30-pixel icon cell with a text span. The ids
            // spanExport2ScreentShot, spanExport2DataSheet and spanPrint are the only hooks, since
            // no click handler is attached here; only hover highlighting is.
            writer.Write("     <td width='30px'><img src=\"" + WebPartUtility.LinkImage("actions_panel_icon_export.png") + "\" style='margin:5 5 5 5px' /></td>");
            writer.Write("     <td>");
            writer.Write("      <span id=\"spanExport2ScreentShot\"  class=\"title_2\" style=\"cursor:pointer\" onmouseover=\"textOnMouseOver(this);\" onmouseout=\"textOnMouseOut(this);\">" + resourceMgr.GetString("com_all_export_screen") + "</span>");
            writer.Write("     </td>");
            writer.Write("    </tr>");

            writer.Write("    <tr>");
            writer.Write("     <td width='30px'><img src=\"" + WebPartUtility.LinkImage("actions_panel_icon_export_datasheet.png") + "\" style='margin:5 5 5 5px' /></td>");
            writer.Write("     <td>");
            writer.Write("      <span id=\"spanExport2DataSheet\" class=\"title_2\" style=\"cursor:pointer\" onmouseover=\"textOnMouseOver(this);\" onmouseout=\"textOnMouseOut(this);\" >" + resourceMgr.GetString("com_all_export_data") + "</span>");
            writer.Write("     </td>");
            writer.Write("    </tr>");

            writer.Write("    <tr>");
            writer.Write("     <td width='30px'><img src=\"" + WebPartUtility.LinkImage("actions_panel_icon_printer.png") + "\" style='margin:5 5 5 5px' /></td>");
            writer.Write("     <td>");
            writer.Write("      <span id=\"spanPrint\"  class=\"title_2\" style=\"cursor:pointer\" onmouseover=\"textOnMouseOver(this);\" onmouseout=\"textOnMouseOut(this);\">" + resourceMgr.GetString("com_all_print") + "</span>");
            writer.Write("     </td>");
            writer.Write("    </tr>");

            writer.Write("   </table>");
            writer.Write("  </div>");
            writer.Write("  <div class=\"ft\"></div>");
            writer.Write(" </div>");

            writer.Write(" <div class=\"pnlChild\" style=\"border:0px\">");
            // Same collapsible pattern as the actions panel, bound to the id LAT_SettingDiv.
            writer.Write("  <div class=\"newActionTitle\"><img onclick=\"openOrCloseAction('LAT_SettingDiv')\" class=\"NewActionOpenImg\" src=\"" + WebPartUtility.LinkImage("NewActionOpen.png") + "\"/><span>" + resourceMgr.GetString("p_t_graphsetting") + "</span></div>");
            writer.Write("  <div class=\"newActionContent\" id=\"LAT_SettingDiv\" style=\"border-bottom:0px\">");
            writer.Write("   <table cellpadding=\"0\" cellspacing=\"0\" style=\"width:100%;\">");

            writer.Write("    <tr>");
            writer.Write("     <td style=\"width:30px;\"><img src=\"" + WebPartUtility.LinkImage("actions_panel_icon_clock.png") + "\" style='margin:5 5 5 5px' /></td>");
            writer.Write("     <td>");
            writer.Write("      <span class=\"title_2\">" + resourceMgr.GetString("com_all_timewindow") + "</span>");
            writer.Write("     </td>");
            writer.Write("    </tr>");

            writer.Write("    <tr>");
            writer.Write("     <td></td>");
            writer.Write("     <td colspan=2>");
            writer.Write("      <table class=\"text_2\" cellpadding=\"0\" cellspacing=\"0\">");

            writer.Write("       <tr height='30px'>");
            writer.Write("        <td><span class=\"text_2\">" + resourceMgr.GetString("com_all_from") + ":</span></td>");
            writer.Write("        <td>");
            // Each time bound is written twice: first an input span with a read-only field and a
            // calendar button, hidden at first, and then a plain display span that is visible at
            // first. Both are left empty to be filled on the client.
            writer.Write("         <span id='startTimeInput' class='hideCell' style='display: none'>");
            writer.Write("          <span type=\"text\" id=\"txtStartTime\" readonly=\"readonly\" size=\"15\" style='height:19px;margin-left:10px' ></span>");
            writer.Write("          <img id=\"imgStartTime\" src=\"" + WebPartUtility.LinkImage("cal.gif") + "\" align=\"middle\" style=\"margin-left:5px;border:1px solid black;cursor:pointer\" onmouseover=\"this.style.background='red'\" onmouseout=\"this.style.background=''\" title=\"" + resourceMgr.GetString("com_all_showcalendar") + "\"/>");
            writer.Write("         </span>");
            writer.Write("         <span id=\"startTimePlain\" class='displayCell' style='margin-left:10px;padding-top:5px;'></span>");
            writer.Write("        </td>");
            writer.Write("       </tr>");

            writer.Write("       <tr height='30px'>");
            writer.Write("        <td><span class=\"text_2\">" + resourceMgr.GetString("com_all_to") + ":</span></td>");
            writer.Write("        <td>");
            writer.Write("         <span id='endTimeInput' class='hideCell' style='display: none'>");
            writer.Write("          <span type=\"text\" id=\"txtEndTime\" readonly=\"readonly\" size=\"15\" style='height:19px;margin-left:10px' ></span>");
            writer.Write("          <img id=\"imgEndTime\" src=\"" + WebPartUtility.LinkImage("cal.gif") + "\" align=\"middle\" style=\"margin-left:5px;border:1px solid black;cursor:pointer\" onmouseover=\"this.style.background='red'\" onmouseout=\"this.style.background=''\" title=\"" + resourceMgr.GetString("com_all_showcalendar") + "\"/>");
            writer.Write("         </span>");
            writer.Write("         <span id=\"endTimePlain\" class='displayCell' style='margin-left:10px;padding-top:5px;'></span>");
            writer.Write("        </td>");
            writer.Write("       </tr>");

            writer.Write("      </table>");
            writer.Write("     </td>");
            writer.Write("    </tr>");

            // The Edit button starts visible and the OK/Cancel pair starts hidden with
            // display:none. Swapping them is not done in this class.
            writer.Write("    <tr>");
            writer.Write("     <td style=\"text-align:right;\" colspan=3>");
            writer.Write("      <span id=\"editPanel\" style='margin-bottom:5px;margin-right: 5px'>");
            // Buttons are spans with type="sbutton" and a text attribute holding the localized
            // caption, not input elements.
            writer.Write("         <span id=\"editAxis\" type=\"sbutton\" text=\"" + resourceMgr.GetString("com_all_edit") + "\" ></span>");
            writer.Write("      </span>");
            writer.Write("      <span id=\"savePanel\" style='margin-bottom:5px;display:none;'>");
            writer.Write("         <span id=\"okAxis\" type=\"sbutton\" text=\"" + resourceMgr.GetString("com_all_ok") + "\" style=\"margin-left:5px;\" ></span>");
            writer.Write("         <span id=\"cancelAxis\" type=\"sbutton\" text=\"" + resourceMgr.GetString("com_all_cancel") + "\" style=\"margin-left:5px;\" ></span>");
            writer.Write("      </span>");
            writer.Write("     </td>");
            writer.Write("    </tr>");

            writer.Write("   </table>");
            writer.Write("  </div>");
            writer.Write("  <div class=\"ft\"></div>");
            writer.Write(" </div>");
            writer.Write("</div>");
            // An empty, absolutely positioned container with id myCalId, written outside the main
            // panel container.
            writer.Write("<div id='myCalId' style='position:absolute;'></div>");
            base.Render(writer);
        }

        /// <summary>
        /// One literal holding every script and style link concatenated. It is created in OnInit
        /// and added to the page header, so it is rendered in the head rather than in this part's
        /// body.
        /// </summary>
        private LiteralControl mJsCssFiles;

        protected override void OnInit(EventArgs e)
        {
            base.OnInit(e);
            // Browsers process these link and script tags in document order, so the order of this
            // concatenation is the load order of the files.
            mJsCssFiles = new LiteralControl(WebPartUtility.LinkCss("myCalendar/assets/calendar.css")
                + WebPartUtility.LinkJavaScript("yahoo/yahoo-min.js")
                + WebPartUtility.LinkJavaScript("yahoo-dom-event/yahoo-dom-event.js")
                + WebPartUtility.LinkJavaScript("element/element-beta-min.js")
                + WebPartUtility.LinkJavaScript("myCalendar/calendar.js")
                + WebPartUtility.LinkJavaScript("AUI/lib/AUICore.js")
                + WebPartUtility.LinkJavaScript("AUI/lib/AUI_UI.js")
                + WebPartUtility.LinkCss("AUI/css/AUICoreBlue.css")
                + WebPartUtility.LinkCss("ReportCenterMain.css")
                + WebPartUtility.LinkCss("usageanalytics/UsageAnalyticsMain.css")
                + WebPartUtility.LinkJavaScript("Widget/PopUpDetailBar.js"));
            // Page.Header is only non-null when the page has a head element marked runat="server";
            // without it this line throws.
            Page.Header.Controls.Add(mJsCssFiles);

            // WebPartExportMode.All lets every exportable property be included when the web part
            // is exported.
            ExportMode = WebPartExportMode.All;
            // Assigned here so the manager exists before Render reads captions from it.
            resourceMgr = GetResourceManager();
        }

        /// <summary>
        /// Created once per instance in OnInit and null until then.
        /// </summary>
        private ResourceManager resourceMgr;
        private ResourceManager GetResourceManager()
        {
            // 1041 is the Windows locale id for Japanese. Any other language value, including
            // unknown ones, falls through to the English resources.
            if (WebPartUtility.SPLanguage == 1041)//Japanese Language
            {
                return new ResourceManager(typeof(LanguageResources.Resource_jp));
            }
            else//English
            {
                return new ResourceManager(typeof(LanguageResources.Resource_en_us));

            }
        }
    }
}

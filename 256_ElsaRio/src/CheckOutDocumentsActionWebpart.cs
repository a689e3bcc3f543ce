/*
 * Renders the check-out documents web part's action and graph-settings panels as raw HTML, with
 * every visible label taken from a resource set picked by language. OnInit must run before
 * RenderContents, because OnInit stores the ResourceManager that every label lookup uses. The
 * markup only lays out elements with fixed ids and class names, and client-side script functions
 * named in inline handlers act on them. The markup has a scope selector, a collapsible action list
 * (export, print, chart type) and a collapsible time-window editor. Each time-window field has
 * both an editable group and a plain-text view.
 */
using System;
using System.Security.Permissions;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Xml.Serialization;

using System.Resources;

using JalnoRia;
using Microsoft.SharePoint.WebControls;
using Microsoft.SharePoint;
using Microsoft.SharePoint.WebPartPages;
using System.Web.Services;

namespace ElsaRio
{
    /// <summary>
    /// Web part built on GaldaLorWebPartBase. All of its output comes from OnInit and
    /// RenderContents, and no child controls are created here.
    /// </summary>
    public class CheckOutDocumentsActionWebpart : GaldaLorWebPartBase
    {
        /// <summary>
        /// Set once in OnInit and read by RenderContents for every label. It is null until OnInit
        /// has run, so rendering depends on the page lifecycle calling OnInit first.
        /// </summary>
        private ResourceManager resourceMgr;
        /// <summary>
        /// Calls the base initialisation first, then builds the resource manager, so the language
        /// setting is read once per web part instance, during init.
        /// </summary>
        protected override void OnInit(EventArgs e)
        {
            base.OnInit(e);
            resourceMgr = GetResourceManager();
        }

        /// <summary>
        /// The language value 1041 selects Resource_jp. Every other value, including 0 or any
        /// language with no resource class, falls back to Resource_en_us. For example, 1041 gives
        /// Japanese labels, and 1033 or 2052 both give the en_us set.
        /// </summary>
        private ResourceManager GetResourceManager()
        {
            uint language = WebPartUtility.SPLanguage;
            if (language == 1041)
            {
                return new ResourceManager(typeof(global::ElsaRio.LanguageResources.Resource_jp));
            }
            return new ResourceManager(typeof(global::ElsaRio.LanguageResources.Resource_en_us));
        }

        /// <summary>
        /// base.RenderContents writes first, so anything the base class emits comes before this
        /// panel markup.
        /// </summary>
        protected override void RenderContents(HtmlTextWriter writer)
        {
            base.RenderContents(writer);
            // Puts this control's UniqueID into a hidden input with a fixed id. Client script can
            // then look up the server-side id of the web part without knowing the naming
            // container.
            writer.Write("<input type='hidden' value='" + this.UniqueID + "' id='S_U_ACTION_WEBPART_ID' />");
            writer.Write("<div class=\"pnlContainer\">");
            // The scope selector starts hidden through display:none on the inner span. Only the
            // container div is shown initially.
            writer.Write("<div id=\"CheckOutDocumentsScopesDiv\" class=\"server_select\">");
            writer.Write("  <span id='noControlScope' style='display:none;margin-left:0px;margin-top:10px;'>");
            writer.Write("      <label class=\"title_1\">" + resourceMgr.GetString("lat_scopeName") + "</label>");
            writer.Write("      <input id='CheckOutDocumentsScopesSelect' />");
            writer.Write("  </span>");
            writer.Write("</div>");
            writer.Write(" <div class=\"pnlChild\" style=\"border:0px\">");
            // The title image passes the id 'CheckOutD_ActionDiv' to openOrCloseAction. That id
            // must match the content div on the next line, or the toggle finds nothing.
            writer.Write("  <div class=\"newActionTitle\"><img onclick=\"openOrCloseAction('CheckOutD_ActionDiv')\" class=\"NewActionOpenImg\" src=\"" + WebPartUtility.LinkImage("NewActionOpen.png") + "\"/><span>" + resourceMgr.GetString("com_all_action") + "</span></div>");
            writer.Write("  <div class=\"newActionContent\" id=\"CheckOutD_ActionDiv\">");
            writer.Write("   <table cellpadding=\"0\" cellspacing=\"0\" style=\"table-layout:auto\">");
            writer.Write("    <tr>");
            writer.Write("     <td width='30px'><img src=\"" + WebPartUtility.LinkImage("actions_panel_icon_export.png") + "\" style='margin:5 5 5 5px' /></td>");
            writer.Write("     <td>");
            // The ids spanExport2ScreentShot, spanExport2DataSheet and spanPrint are the hooks for
            // these actions. Their inline markup gives them only hover styling through
            // textOnMouseOver and textOnMouseOut.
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
            writer.Write("    <tr>");
            writer.Write("     <td width='30px'><img src=\"" + WebPartUtility.LinkImage("actions_panel_icon_chart_type.png") + "\" style='margin:5 5 5 5px' /></td>");
            writer.Write("     <td><span class=\"title_2\">" + resourceMgr.GetString("com_all_display") + "</span></td>");
            writer.Write("    </tr>");
            writer.Write("    <tr>");
            writer.Write("     <td></td>");
            writer.Write("     <td>");
            writer.Write("      <table class=\"text_2\" cellpadding=\"0\" cellspacing=\"0\">");
            writer.Write("       <tr>");
            writer.Write("        <td>" + resourceMgr.GetString("cod_checkOutDocuments") + "</td>");
            // Both chart anchors use href="#". They call their chart function and then move focus
            // to document.body, which clears the focus outline from the link that was clicked.
            writer.Write("        <td style=\"padding-left:5px\"><a class=\"normalBarChart\" id=\"aBarChart\" onclick=\"clickBarChart();document.body.focus()\" href=\"#\"></a></td>");
            writer.Write("        <td><a class=\"normalLineChart\" id=\"aLineChart\" onclick=\"clickLineChart();document.body.focus()\" href=\"#\"></a></td>");
            writer.Write("       </tr>");
            writer.Write("      </table>");
            writer.Write("     </td>");
            writer.Write("    </tr>");
            writer.Write("   </table>");
            writer.Write("  </div>");
            writer.Write("  <div class=\"ft\"></div>");
            writer.Write(" </div>");
            writer.Write(" <div class=\"pnlChild\" style=\"border:0px\">");
            // Same collapse pattern as the action panel, keyed by 'CheckOutD_SettingDiv'. The ids
            // passed to openOrCloseAction must stay unique per panel.
            writer.Write("  <div class=\"newActionTitle\"><img onclick=\"openOrCloseAction('CheckOutD_SettingDiv')\" class=\"NewActionOpenImg\" src=\"" + WebPartUtility.LinkImage("NewActionOpen.png") + "\"/><span>" + resourceMgr.GetString("p_t_graphsetting") + "</span></div>");
            writer.Write("  <div class=\"newActionContent\" id=\"CheckOutD_SettingDiv\" style=\"border-bottom:0px;\">");
            writer.Write("   <table cellpadding=\"0\" cellspacing=\"0\" style=\"width:100%;table-layout:auto\">");
            writer.Write("    <tr>");
            writer.Write("     <td style=\"width:29px;\"><img src=\"" + WebPartUtility.LinkImage("actions_panel_icon_clock.png") + "\" style='margin:5 5 5 5px' /></td>");
            writer.Write("     <td style=\"width:119px;\">");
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
            // Each time-window field is rendered twice: an input group with class hideCell that
            // starts hidden, and a plain-text span with class displayCell that starts visible.
            // Script fills and swaps the two views by their ids.
            writer.Write("         <span id='startTimeInput' class='hideCell' style='display: none'>");
            // A span carrying type, readonly and size attributes is not a form field to the
            // browser. These attributes only take effect if the script that finds the element by
            // id reads them.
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
            writer.Write("       <tr height='30px'>");
            writer.Write("        <td><span class=\"text_2\">" + resourceMgr.GetString("com_all_interval") + ":</span></td>");
            writer.Write("        <td>");
            writer.Write("         <span id='intervalSelInputSpan' class='hideCell' style='display:none;'>");
            writer.Write("          <span type=\"text\" id=\"txtInterval\" style=\"height:19px;margin-left:10px;\" wdith=\"30\"></span>");
            writer.Write("          <span id=\"selTime\" type=\"select\" width=\"30\" style=\"margin-left:5px\">");
            writer.Write("            <dl id=\"selTime_list\" class=\"AUISelectList\">");
            // The interval unit list offers values 2, 3 and 4 for day, week and month, and day is
            // marked selected as the default.
            writer.Write("             <dd value=\"2\" selected>" + resourceMgr.GetString("p_t_a_day") + "</dd>");
            writer.Write("             <dd value=\"3\">" + resourceMgr.GetString("p_t_a_week") + "</dd>");
            writer.Write("             <dd value=\"4\">" + resourceMgr.GetString("p_t_a_month") + "</dd>");
            writer.Write("            </dl>");
            writer.Write("           </span>");
            writer.Write("         </span>");
            writer.Write("         <span id='intervalDisplaySpan' class=\"displayCell\" style='margin-left:10px;padding-top:5px;'>");
            writer.Write("          <span id=\"intervalPlain\" style=\"margin-right:5px\"></span>");
            writer.Write("          <span id=\"intervalType\"></span>");
            writer.Write("         </span>");
            writer.Write("        </td>");
            writer.Write("       </tr>");
            writer.Write("      </table>");
            writer.Write("     </td>");
            writer.Write("    </tr>");
            writer.Write("    <tr>");
            writer.Write("     <td></td>");
            writer.Write("     <td colspan=2>");
            // The update, delete and view checkboxes all start checked, and their whole panel
            // starts hidden.
            writer.Write("      <div id=\"eventRulesPanel\" class=\"text_2\" style=\"display: none\">");
            writer.Write("       <span style='margin-right:10px'><input type=\"checkbox\" checked=\"checked\" id=\"update\" />" + resourceMgr.GetString("s_u_update") + "</span>");
            writer.Write("       <span style='margin-right:10px'><input type=\"checkbox\" checked=\"checked\" id=\"delete\" />" + resourceMgr.GetString("s_u_delete") + "</span>");
            writer.Write("       <span><input type=\"checkbox\" checked=\"checked\" id=\"view\" />" + resourceMgr.GetString("s_u_view") + "</span>");
            writer.Write("      </div>");
            writer.Write("     </td>");
            writer.Write("    </tr>");
            writer.Write("    <tr>");
            writer.Write("     <td align=\"right\" style=\"\" colspan=3>");
            // The Edit button group starts visible, and the OK/Cancel group on the following lines
            // starts hidden with display:none. This matches the initial state of the time fields,
            // where the display view is shown and the input view is hidden.
            writer.Write("      <span id=\"editPanel\" style='margin-bottom:5px;margin-right: 5px'>");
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
            // Empty, absolutely positioned div placed after the closing panel container. Content
            // added to it by id can sit over the panels instead of being laid out inside the
            // table.
            writer.Write("<div id='myCalId' style='position:absolute;'></div>");
        }
    }
}

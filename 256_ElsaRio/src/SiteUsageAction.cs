/*
 * Renders the site usage actions web part as a long run of literal HTML. It writes a hidden
 * profile selector, an actions box (screenshot export, data export, print, display type and chart
 * type) and a graph settings box (time window, axis rules, event rules, edit/ok/cancel). OnInit
 * creates a language-specific resource manager, and RenderContents uses it for every visible
 * label, so OnInit must have run before rendering. Many controls are spans carrying type, text,
 * checked or width attributes instead of real form elements. Each setting is written twice, as a
 * hidden editor and a visible read-only view, and client script switches between the two.
 */
using System;
using System.Resources;
using System.Web.UI.WebControls.WebParts;
using System.Xml.Serialization;
using System.Web.UI;
using System.Web.UI.WebControls;
using Microsoft.SharePoint;
using System.Data;

using System.Web.Services;
using System.Web.UI.HtmlControls;
using JalnoRia;
using System.Web;
namespace ElsaRio
{
    /// <summary>
    /// Derives from GaldaLorWebPartBase and overrides only OnInit and RenderContents.
    /// </summary>
    public class SiteUsageAction : GaldaLorWebPartBase
    {
        /// <summary>
        /// Null until OnInit; every GetString call in RenderContents depends on it.
        /// </summary>
        private System.Resources.ResourceManager resourceMgr;
        protected override void OnInit(EventArgs e)
        {
            base.OnInit(e);
            // Created after base.OnInit returns, so the base class has finished its own
            // initialization before the resources are chosen.
            resourceMgr = GetResourceManager();
        }
        private ResourceManager GetResourceManager()
        {
            uint splanguage = WebPartUtility.SPLanguage;
            // 1041 selects Resource_jp, and any other language value, such as 1033 or 0, selects
            // Resource_en_us, so an unrecognised language still gets a resource set rather than an
            // error.
            if (splanguage == 1041)
            {
                return new ResourceManager(typeof(ElsaRio.LanguageResources.Resource_jp));
            }
            else
            {
                return new ResourceManager(typeof(ElsaRio.LanguageResources.Resource_en_us));
            }

        }

        /// <summary>
        /// The whole body is literal markup; apart from UniqueID and the localized strings, nothing
        /// written here depends on server state or request data.
        /// </summary>
        protected override void RenderContents(HtmlTextWriter writer)
        {
            // Base contents are written first, so anything the base class emits comes before this
            // markup.
            base.RenderContents(writer);
            // Hidden input that exposes this instance's UniqueID under the fixed id
            // S_U_ACTION_WEBPART_ID so client script can read it.
            writer.Write("<input type='hidden' value='" + this.UniqueID + "' id='S_U_ACTION_WEBPART_ID' />");
            writer.Write("<div class=\"pnlContainer\">");
            writer.Write("   <div style=\"width: 100%;\">");
            // The profile selector starts with display:none and appears only if client script
            // changes that style.
            writer.Write("      <span id='noControlScope' style='display:none;margin-left:0px;margin-top:10px;'>");
            writer.Write("          <span class='title_1'>" + resourceMgr.GetString("com_all_profiles") + ":</span>");
            writer.Write("          <input id='S_U_Profile_Select' />");
            writer.Write("      </span>");
            writer.Write("   </div>");
           
            writer.Write(" <div class=\"pnlChild\" style=\"border:0px\">");
            // The id passed to openOrCloseAction matches the id of the content div on the next
            // line; both must change together.
            writer.Write("  <div class=\"newActionTitle\" ><img onclick=\"openOrCloseAction('S_U_ActionDiv')\" class=\"NewActionOpenImg\" src=\"" + WebPartUtility.LinkImage("NewActionOpen.png") + "\"/><span>" + resourceMgr.GetString("com_all_action") + "</span></div>");
            writer.Write("  <div class=\"newActionContent\" id=\"S_U_ActionDiv\">");
            writer.Write("   <table cellpadding=\"0\" cellspacing=\"0\" style=\"width:100%;table-layout:auto\">");
            writer.Write("    <tr>");
            // Icon sources go through WebPartUtility.LinkImage, which is given only the file name.
            writer.Write("     <td width='30px'><img src=\"" + WebPartUtility.LinkImage("actions_panel_icon_export.png") + "\" style='margin:5 5 5 5px' /></td>");
            writer.Write("     <td>");
            // The three action spans (spanExport2ScreentShot, spanExport2DataSheet, spanPrint)
            // carry only hover handlers, so their click behaviour has to be attached by client
            // script using these ids.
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
            // Heading only; the two radio spans in the next row hold the actual display choice.
            writer.Write("     <td><span class=\"title_2\">" + resourceMgr.GetString("com_all_display") + "</span></td>");
            writer.Write("    </tr>");
            writer.Write("    <tr>");
            writer.Write("     <td width='30px'></td>");
            writer.Write("     <td>");
            writer.Write("     <div>");
            // This is a span, not an input, so the browser shows nothing for it by itself and the
            // label lives only in the text attribute. Both spans share the name displayType, carry
            // values 0 and 1, and pass themselves to isChangeDisplayType; eventCal is the one
            // marked checked.
            writer.Write("<span type=\"radio\" name=\"displayType\" id=\"eventCal\" checked=\"true\" value=\"0\" onclick=\"isChangeDisplayType(this)\" text='"+resourceMgr.GetString("s_u_eventCal")+"' ></span>");
            writer.Write("</div>");
            writer.Write("     <div>");
            writer.Write("<span type=\"radio\" name=\"displayType\"  id=\"uniqueUser\"  value=\"1\"  onclick=\"isChangeDisplayType(this)\" text='" + resourceMgr.GetString("s_u_uniqueVisitor") + "' ></span>");
            writer.Write("</div>");
            writer.Write("     </td>");
            writer.Write("    </tr>");
            writer.Write("    <tr>");
            writer.Write("     <td></td>");
            writer.Write("     <td>");
            writer.Write("      <table class=\"text_2\" cellpadding=\"0\" cellspacing=\"0\">");
            writer.Write("       <tr>");
            writer.Write("        <td>" + resourceMgr.GetString("s_u_title") + ":</td>");
            // The href of "#" makes the anchor clickable; after the chart function runs, focus
            // moves to the document body.
            writer.Write("        <td><a class=\"normalBarChart\" id=\"aBarChart\" onclick=\"clickBarChart();document.body.focus()\" href=\"#\"></a></td>");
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
            // Second collapsible box, the graph settings; its toggle id S_U_SettingDiv again
            // matches the content div that follows.
            writer.Write("  <div class=\"newActionTitle\" ><img onclick=\"openOrCloseAction('S_U_SettingDiv')\" class=\"NewActionOpenImg\" src=\"" + WebPartUtility.LinkImage("NewActionOpen.png") + "\"/><span>" + resourceMgr.GetString("p_t_graphsetting") + "</span></div>");
            writer.Write("  <div class=\"newActionContent\" id=\"S_U_SettingDiv\">"); 
            writer.Write("   <table cellpadding=\"0\" cellspacing=\"0\" style=\"width:100%;table-layout:auto;\">");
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
            // Each setting is written twice: an editor span hidden with display:none and class
            // hideCell, and a plain span with class displayCell, initially empty, for the
            // read-only view.
            writer.Write("         <span id='startTimeInput' class='hideCell' style='display: none'>");
            writer.Write("          <span type=\"text\" id=\"txtStartTime\" readonly=\"true\" style='margin-left:10px' ></span>");
            // The inline hover handlers turn the calendar icon background red and then clear it;
            // the tooltip is the localized com_all_showcalendar string.
            writer.Write("          <img id=\"imgStartTime\" src=\"" + WebPartUtility.LinkImage("cal.gif") + "\" align=\"middle\" style=\"border:1px solid black;cursor:pointer\" onmouseover=\"this.style.background='red'\" onmouseout=\"this.style.background=''\" title=\"" + resourceMgr.GetString("com_all_showcalendar") + "\"/>");
            writer.Write("         </span>");
            writer.Write("         <span id=\"startTimePlain\" class='displayCell' style='margin-left:10px;padding-top:5px;'></span>");
            writer.Write("        </td>");
            writer.Write("       </tr>");
            writer.Write("       <tr height='30px'>");
            writer.Write("        <td><span class=\"text_2\">" + resourceMgr.GetString("com_all_to") + ":</span></td>");
            writer.Write("        <td>");
            writer.Write("         <span id='endTimeInput' class='hideCell' style='display: none'>");
            writer.Write("          <span type=\"text\" id=\"txtEndTime\" readonly=\"true\" style='margin-left:10px' ></span>");
            writer.Write("          <img id=\"imgEndTime\" src=\"" + WebPartUtility.LinkImage("cal.gif") + "\" align=\"middle\" style=\"border:1px solid black;cursor:pointer\" onmouseover=\"this.style.background='red'\" onmouseout=\"this.style.background=''\" title=\"" + resourceMgr.GetString("com_all_showcalendar") + "\"/>");
            writer.Write("         </span>");
            // The end time mirrors the start time: endTimeInput holds txtEndTime and imgEndTime,
            // while endTimePlain is the read-only view.
            writer.Write("         <span id=\"endTimePlain\" class='displayCell' style='margin-left:10px;padding-top:5px;'></span>");
            writer.Write("        </td>");
            writer.Write("       </tr>");
            writer.Write("       <tr height='30px'>");
            writer.Write("        <td><span class=\"text_2\">" + resourceMgr.GetString("com_all_interval") + ":</span></td>");
            writer.Write("        <td>");
            writer.Write("         <span id='intervalSelInputSpan' class='hideCell' style='display:none;'>");
            writer.Write("          <span type=\"text\" id=\"txtInterval\" width='30' style='margin-left:10px' ></span>");
            // Interval unit list with values 1 to 4, labelled by the hour, day, week and month
            // resource keys; value 2 is the preselected entry.
            writer.Write("          <span id=\"selTime\" type='select' width=\"50\">");
            writer.Write("              <dl id=\"selTime_list\" class=\"AUISelectList\">");
            writer.Write("                  <dd value=\"1\">" + resourceMgr.GetString("p_t_a_hour") + "</dd>");
            writer.Write("                  <dd value=\"2\" selected='true'>" + resourceMgr.GetString("p_t_a_day") + "</dd>");
            writer.Write("                  <dd value=\"3\">" + resourceMgr.GetString("p_t_a_week") + "</dd>");
            writer.Write("                  <dd value=\"4\">" + resourceMgr.GetString("p_t_a_month") + "</dd>");
            writer.Write("              </dl>");
            writer.Write("          </span>");
            writer.Write("         </span>");
            // The read-only interval view splits the number (intervalPlain) and the unit
            // (intervalType) into two spans, mirroring txtInterval and selTime in the editor.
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
            // Axis rules section, holding the items-per-page count and the sort order, each with a
            // hidden editor and a visible view.
            writer.Write("     <td style=\"width:30px;\"><img src=\"" + WebPartUtility.LinkImage("axis_rules.png") + "\" style='margin:5 5 5 5px' /></td>");
            writer.Write("     <td>");
            writer.Write("      <span class=\"title_2\" style=\"width:133px;\">" + resourceMgr.GetString("com_all_axisrules") + "</span>");
            writer.Write("     </td>");
            writer.Write("    </tr>");
            writer.Write("    <tr>");
            writer.Write("     <td></td>");
            writer.Write("     <td colspan=2>");
            writer.Write("      <table class=\"text_2\" cellpadding=\"0\" cellspacing=\"0\">");
            writer.Write("       <tr height='30px'>");
            writer.Write("        <td width='70px'><span class=\"text_2\">" + resourceMgr.GetString("com_all_display") + ":</span></td>");
            writer.Write("        <td>");
            writer.Write("         <span id='axisSettingPanel' class='axisHide' style='display: none'>");
            // selPerPage in the editor and perPageNum in the read-only view both sit beside the
            // same per-page label, one for each state.
            writer.Write("          <span type=\"text\" id=\"selPerPage\" width='30' ></span>");
            writer.Write("          <span>" + resourceMgr.GetString("com_all_perpage") + "</span>");
            writer.Write("         </span>");
            writer.Write("         <span id='axisSavePanel'  class='axisDisplay'>");
            writer.Write("          <span id=\"perPageNum\" style=\"margin-right: 5px\"></span>");
            writer.Write("          <span>" + resourceMgr.GetString("com_all_perpage") + "</span>");
            writer.Write("         </span>");
            writer.Write("        </td>");
            writer.Write("       </tr>");
            writer.Write("       <tr height='30px'>");
            writer.Write("        <td width='70px'><span class=\"text_2\">" + resourceMgr.GetString("uss_sort_by") + ":</span></td>");
            writer.Write("        <td>");
            writer.Write("         <span id='dispOrderSelPanel' class='axisHide' style='display: none'>");
            // Sort order list: 0 maps to the p_t_a_asc string and 1 to p_t_a_desc; neither entry
            // is marked selected here.
            writer.Write("          <span id='selOrder' type='select' width='130'>");
            writer.Write("           <dl id=\"selOrder_list\" class=\"AUISelectList\">");
            writer.Write("           <dd value=\"0\">" + resourceMgr.GetString("p_t_a_asc") + "</dd>");
            writer.Write("           <dd value=\"1\">" + resourceMgr.GetString("p_t_a_desc") + "</dd>");
            writer.Write("           </dl>");
            writer.Write("          </span>");
            writer.Write("         </span>");
            // Read-only counterpart of selOrder; the inner order span starts empty.
            writer.Write("         <span id='dispOrderSavePanel' class='axisDisplay'><span id=\"order\"></span></span>");
            writer.Write("        </td>");
            writer.Write("       </tr>");
            writer.Write("      </table>");
            writer.Write("     </td>");
            writer.Write("    </tr>");

            writer.Write("    <tr>");
            writer.Write("     <td style=\"width:30px;\"><img src=\"" + WebPartUtility.LinkImage("eventsrules.png") + "\" style='margin:5 5 5 5px' /></td>");
            writer.Write("     <td>");
            writer.Write("      <span class=\"title_2\">" + resourceMgr.GetString("s_u_eventrules") + "</span>");
            writer.Write("     </td>");
            writer.Write("    </tr>");
            writer.Write("    <tr>");
            writer.Write("     <td></td>");
            writer.Write("     <td colspan=2>");
            // The event rules panel starts hidden, and its three checkbox spans (update, delete,
            // view) are all written with checked set to true.
            writer.Write("      <div id=\"eventRulesPanel\" class=\"text_2\" style=\"display: none\">");
            writer.Write("       <span style='margin-right:10px'><span type=\"checkbox\" checked=\"true\" id=\"update\" text=\"" + resourceMgr.GetString("s_u_update") +"\"></span></span>");
            writer.Write("       <span style='margin-right:10px'><span type=\"checkbox\" checked=\"true\" id=\"delete\" text=\"" + resourceMgr.GetString("s_u_delete") +"\"></span></span>");
            writer.Write("       <span><span type=\"checkbox\" checked=\"true\" id=\"view\" text=\"" + resourceMgr.GetString("s_u_view") +"\"></span></span>");
            writer.Write("      </div>");
            writer.Write("     </td>");
            writer.Write("    </tr>");

            writer.Write("    <tr>");
            writer.Write("     <td style=\"text-align:right;padding-bottom:20px;\" colspan=3>");
            // The text attribute is built across three Write calls; the output is the same as one
            // concatenated string.
            writer.Write("      <span id=\"editPanel\" type='sbutton' style=\"margin-right: 5px;\" text=\"");
            writer.Write(resourceMgr.GetString("com_all_edit"));
            writer.Write("\"></span>");
            // The ok and cancel buttons start hidden inside savePanel while editPanel is visible,
            // so the box opens in its view state.
            writer.Write("      <span id=\"savePanel\" class=\"saveStyle\" style='margin-bottom:5px;display:none;'>");
            writer.Write("       <span id=\"okPanel\" type='sbutton' style=\"margin-right: 5px;\" text=\"");
            writer.Write(resourceMgr.GetString("com_all_ok"));
            writer.Write("\"></span>");
            writer.Write("       <span id=\"cancelPanel\" type='sbutton' style=\"margin-right: 5px;\" text=\"");
            writer.Write(resourceMgr.GetString("com_all_cancel"));
            writer.Write("\"></span>");
            writer.Write("      </span>");
            writer.Write("     </td>");
            writer.Write("    </tr>");
            writer.Write("   </table>");
            writer.Write("  </div>");
            writer.Write("  <div class=\"ft\"></div>");
            writer.Write(" </div>");
           

            // Closes the pnlContainer div opened at the top of the method.
            writer.Write("</div>");

            // Empty, absolutely positioned div with id myCalId, written after the outer container
            // has closed.
            writer.Write("<div id='myCalId' style='position:absolute;'></div>");
        }
    }
}

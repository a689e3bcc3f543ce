/*
 * Renders the action panel and graph-settings panel for a page traffic web part, with every label
 * taken from a language-specific resource set. OnInit runs before RenderContents in the page
 * lifecycle and picks the ResourceManager, so resourceMgr is set before any string lookup.
 * RenderContents writes a hidden field holding UniqueID, an optional profile picker, and two
 * sections that can be opened or closed: actions and graph settings. Each setting is written
 * twice: an editable form that starts hidden, and a read-only form that shows at first. The
 * client-side code is reached only through element ids and inline handler names.
 */
using System;
using System.Web.UI;
using JalnoRia;
using System.Resources;
using ElsaRio.LanguageResources;

namespace ElsaRio
{
    public class PageTrafficAction : GaldaLorWebPartBase
    {
        /// <summary>
        /// Null until OnInit sets it, and RenderContents dereferences it, so rendering without
        /// OnInit having run would throw.
        /// </summary>
        private ResourceManager resourceMgr = null;
        protected override void OnInit(EventArgs e)
        {
            base.OnInit(e);
            resourceMgr = GetResourceManager();
        }

        private ResourceManager GetResourceManager()
        {
            // The language is read on each call, so it follows the current SharePoint language
            // setting whenever OnInit runs.
            uint language = WebPartUtility.SPLanguage;
            // Japanese
            if (language == 1041)
            {
                // The ResourceManager(Type) constructor finds resources by the type's full name in
                // that type's assembly, so the resources must be embedded under the matching name.
                return new ResourceManager(typeof(Resource_jp));
            }
            // Every language other than 1041 falls back to English, including languages with no
            // resource class.
            return new ResourceManager(typeof(Resource_en_us));
        }

        protected override void RenderContents(HtmlTextWriter writer)
        {
            // Unlike RenderContents in MostActiveDetailWebpart, the base output is written before
            // this web part's own markup.
            base.RenderContents(writer);
            writer.Write("<input type='hidden' value='" + UniqueID + "' id='P_T_ACTION_WEBPART_ID' />");
            writer.Write("<div class=\"pnlContainer\">");
            writer.Write("   <div style=\"width: 100%;\">");
            writer.Write("     <span id='noControlScope' style='display:none;margin-left:0px;margin-top:10px;'>");
            // ResourceManager.GetString returns null for a key with no entry, and concatenating
            // null adds nothing, so a missing key leaves the label blank and does not throw.
            writer.Write("      <span class='title_1'>"+resourceMgr.GetString("com_all_profiles")+":</span>");
            writer.Write("      <input id='P_T_Profile_Select' />");
            writer.Write("     </span>");
            writer.Write("   </div>");
            writer.Write(" <div class=\"pnlChild\" style=\"border:0px\">");
            // The id passed to openOrCloseAction must match the id of the content div that
            // follows, or the toggle would act on nothing.
            writer.Write("  <div class=\"newActionTitle\"><img onclick=\"openOrCloseAction('P_T_ActionDiv')\" class=\"NewActionOpenImg\" src=\"" + WebPartUtility.LinkImage("NewActionOpen.png") + "\"/><span>"+resourceMgr.GetString("com_all_action")+"</span></div>");
            writer.Write("  <div class=\"newActionContent\" id=\"P_T_ActionDiv\">");
            writer.Write("   <table cellpadding=\"0\" cellspacing=\"0\">");
            writer.Write("    <tr>");
            // Each action row pairs a 30px icon cell with a label cell. Only the export-data label
            // has an onclick here; the other labels get only their hover handlers in this markup.
            writer.Write("     <td width='30px'><img src=\"" + WebPartUtility.LinkImage("actions_panel_icon_export.png") + "\" style='margin:5 5 5 5px' /></td>");
            writer.Write("     <td>");
            writer.Write("      <span id=\"spanExport\" class=\"title_2\" style=\"cursor:pointer\" onmouseover=\"textOnMouseOver(this);\" onmouseout=\"textOnMouseOut(this);\">"+resourceMgr.GetString("com_all_export_screen")+"</span>");
            writer.Write("     </td>");
            writer.Write("    </tr>");
            writer.Write("    <tr>");
            writer.Write("     <td width='30px'><img src=\"" + WebPartUtility.LinkImage("actions_panel_icon_export_datasheet.png") + "\" style='margin:5 5 5 5px' /></td>");
            writer.Write("     <td>");
            writer.Write("      <span id=\"spanExportReport\" onclick=\"clickExportReport()\" onmouseover=\"textOnMouseOver(this);\" onmouseout=\"textOnMouseOut(this);\" class=\"title_2\" style=\"cursor:pointer\">"+resourceMgr.GetString("com_all_export_data")+"</span>");
            writer.Write("     </td>");
            writer.Write("    </tr>");
            writer.Write("    <tr>");
            writer.Write("     <td width='30px'><img src=\"" + WebPartUtility.LinkImage("actions_panel_icon_printer.png") + "\" style='margin:5 5 5 5px' /></td>");
            writer.Write("     <td>");
            writer.Write("      <span id=\"spanPrint\" class=\"title_2\" style=\"cursor:pointer\" onmouseover=\"textOnMouseOver(this);\" onmouseout=\"textOnMouseOut(this);\">"+resourceMgr.GetString("com_all_print")+"</span>");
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
            writer.Write("        <td>" + resourceMgr.GetString("p_t_title") + ": </td>");
            // The link for the line chart is written with no text; its look comes only from the
            // normalLineChart class.
            writer.Write("        <td><a class=\"normalLineChart\" id=\"aLineChart\" onclick=\"\" href=\"#\"></a></td>");
            writer.Write("       </tr>");
            writer.Write("      </table>");
            writer.Write("     </td>");
            writer.Write("    </tr>");
            writer.Write("   </table>");
            writer.Write("  </div>");
            writer.Write("  <div class=\"ft\"></div>");
            writer.Write(" </div>");
            writer.Write(" <div class=\"pnlChild\" style=\"border:0px\">");
            // The second section uses the same open and close pattern as the first, here with
            // P_T_SettingDiv as both the argument and the content div id.
            writer.Write("  <div class=\"newActionTitle\"><img onclick=\"openOrCloseAction('P_T_SettingDiv')\" class=\"NewActionOpenImg\" src=\"" + WebPartUtility.LinkImage("NewActionOpen.png") + "\"/><span>"+resourceMgr.GetString("p_t_graphsetting")+"</span></div>");
            writer.Write("  <div class=\"newActionContent\" id=\"P_T_SettingDiv\">");
            writer.Write("   <table cellpadding=\"0\" cellspacing=\"0\" style=\"width:100%;table-layout:auto;\">");
            writer.Write("    <tr>");
            writer.Write("     <td width='30px'><img src=\"" + WebPartUtility.LinkImage("actions_panel_icon_clock.png") + "\" style='margin:5 5 5 5px' /></td>");
            writer.Write("     <td>");
            writer.Write("      <span class=\"title_2\" >"+resourceMgr.GetString("com_all_timewindow")+"</span>");
            writer.Write("     </td>");
            writer.Write("    </tr>");
            writer.Write("    <tr>");
            writer.Write("     <td></td>");
            writer.Write("     <td colspan=2>");
            writer.Write("      <table class=\"text_2\" cellpadding=\"0\" cellspacing=\"0\">");
            writer.Write("       <tr height='30px'>");
            writer.Write("        <td><span class=\"text_2\">"+resourceMgr.GetString("com_all_from")+":</span></td>");
            writer.Write("        <td>");
            // The editable form is hidden with display:none and tagged hideCell, while the plain
            // span beside it is tagged displayCell and shows first; the same pairing is repeated
            // for the end time and the interval.
            writer.Write("         <span id='startTimeInput' class='hideCell' style='display: none'>");
            writer.Write("          <span type=\"text\" id=\"txtStartTime\" readonly=\"true\" style='margin-left:10px'></span>");
            // The inline hover handlers turn the calendar button's background red and clear it
            // again on mouse out.
            writer.Write("          <img id=\"imgStartTime\" src=\"" + WebPartUtility.LinkImage("cal.gif") + "\" align=\"middle\" style=\"border:1px solid black;cursor:pointer\" onmouseover=\"this.style.background='red'\" onmouseout=\"this.style.background=''\" title=\""+resourceMgr.GetString("com_all_showcalendar")+"\"/>");
            writer.Write("         </span>");
            writer.Write("         <span id=\"startTimePlain\" class='displayCell' style='margin-left:10px;padding-top:5px;'></span>");
            writer.Write("        </td>");
            writer.Write("       </tr>");
            writer.Write("       <tr height='30px'>");
            writer.Write("        <td><span class=\"text_2\">"+resourceMgr.GetString("com_all_to")+":</span></td>");
            writer.Write("        <td>");
            writer.Write("         <span id='endTimeInput' class='hideCell' style='display: none'>");
            writer.Write("          <span type=\"text\" id=\"txtEndTime\" readonly=\"true\" style='margin-left:10px' ></span>");
            writer.Write("          <img id=\"imgEndTime\" src=\"" + WebPartUtility.LinkImage("cal.gif") + "\" align=\"middle\" style=\"border:1px solid black;cursor:pointer\" onmouseover=\"this.style.background='red'\" onmouseout=\"this.style.background=''\" title=\""+resourceMgr.GetString("com_all_showcalendar")+"\"/>");
            writer.Write("         </span>");
            writer.Write("         <span id=\"endTimePlain\" class='displayCell' style='margin-left:10px;padding-top:5px;'></span>");
            writer.Write("        </td>");
            writer.Write("       </tr>");
            writer.Write("       <tr height='30px'>");
            writer.Write("        <td><span class=\"text_2\">" + resourceMgr.GetString("com_all_interval") + ":</span></td>");
            writer.Write("        <td>");
            writer.Write("         <span id='intervalSelInputSpan' class='hideCell' style='display:none;'>");
            writer.Write("          <span type=\"text\" id=\"txtInterval\" width='25' style='margin-left:10px' ></span>");
            writer.Write("          <span id=\"selTime\" type='select' width=\"50\">");
            // The dd value attributes 1 to 4, not the localized labels, identify the interval
            // unit. Day (value 2) is marked selected, so it is the starting choice.
            writer.Write("          <dl id=\"selTime_list\" class=\"AUISelectList\">");
            writer.Write("           <dd value=\"1\">"+resourceMgr.GetString("p_t_a_hour")+"</dd>");
            writer.Write("           <dd value=\"2\" selected>"+resourceMgr.GetString("p_t_a_day")+"</dd>");
            writer.Write("           <dd value=\"3\">" + resourceMgr.GetString("p_t_a_week") + "</dd>");
            writer.Write("           <dd value=\"4\">" + resourceMgr.GetString("p_t_a_month") + "</dd>");
            writer.Write("          </dl>");
            writer.Write("          </span>");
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
            // The axis rules rows use a second pairing of classes: axisHide for the editable form
            // that starts hidden, and axisDisplay for the read-only form.
            writer.Write("     <td style=\"width:30px;\"><span style=\"padding-left:10px\"><img src=\"" + WebPartUtility.LinkImage("axis_rules.png") + "\" /></span></td>");
            writer.Write("     <td>");
            writer.Write("      <span class=\"title_2\" style=\"width:133px;\">"+resourceMgr.GetString("com_all_axisrules")+"</span>");
            writer.Write("     </td>");
            writer.Write("    </tr>");
            writer.Write("    <tr>");
            writer.Write("     <td></td>");
            writer.Write("     <td colspan=2>");
            writer.Write("      <table class=\"text_2\" cellpadding=\"0\" cellspacing=\"0\">");
            writer.Write("       <tr height='30px'>");
            writer.Write("        <td width='70px'><span class=\"text_2\">"+resourceMgr.GetString("com_all_display")+":</span></td>");
            writer.Write("        <td>");
            writer.Write("         <span id='axisSettingPanel' class='axisHide' style='display:none;'>");
            // The per-page count is an empty span here; both it and perPageNum at the save panel
            // are written with no number.
            writer.Write("          <span type=\"text\" id=\"selPerPage\" width='50' style='height:19px' ></span>");
            writer.Write("          <span>"+resourceMgr.GetString("com_all_perpage")+"</span>");
            writer.Write("         </span>");
            writer.Write("         <span id='axisSavePanel' class='axisDisplay'>");
            writer.Write("          <span id=\"perPageNum\" style=\"margin-right:5px\"></span>");
            writer.Write("          <span> "+resourceMgr.GetString("com_all_perpage")+"</span>");
            writer.Write("         </span>");
            writer.Write("        </td>");
            writer.Write("       </tr>");
            writer.Write("       <tr height='30px'>");
            writer.Write("        <td width='70px'><span>"+resourceMgr.GetString("com_all_displayby")+":</span></td>");
            writer.Write("        <td>");
            writer.Write("         <span id='pageTypeSelPanel' class=\"axisHide\" style=\"display: none\">");
            writer.Write("          <span id=\"selPageType\" type='select' width='140'>");
            writer.Write("          <dl id=\"selPageType_list\" class=\"AUISelectList\">");
            // Value 0 means throughputs and value 1 means hits. No dd is marked selected, but the
            // plain display below is prefilled with the throughputs label to match the first
            // choice.
            writer.Write("           <dd value=\"0\">"+resourceMgr.GetString("p_t_a_throughputs")+"</dd>");
            writer.Write("           <dd value=\"1\">"+resourceMgr.GetString("p_t_a_hits")+"</dd>");
            writer.Write("          </dl>");
            writer.Write("          </span>");
            writer.Write("         </span>");
            writer.Write("         <span id='pageTypeSavePanel' class=\"axisDisplay\">");
            writer.Write("          <span id=\"pageTypePlain\">"+resourceMgr.GetString("p_t_a_throughputs")+"</span>");
            writer.Write("         </span>");
            writer.Write("        </td>");
            writer.Write("       </tr>");
            writer.Write("       <tr height='30px'>");
            writer.Write("        <td width='70px'><span class=\"text_2\">"+resourceMgr.GetString("uss_sort_by")+":</span></td>");
            writer.Write("        <td>");
            writer.Write("         <span id='dispOrderSelPanel' class='axisHide' style='display: none'>");
            writer.Write("          <span id='selOrder' type='select' width='140'>");
            writer.Write("          <dl id=\"selOrder_list\" class=\"AUISelectList\">");
            // Value 0 means ascending and value 1 means descending. The read-only order span is
            // left empty, unlike the display-by span.
            writer.Write("           <dd value=\"0\">" + resourceMgr.GetString("p_t_a_asc") + "</dd>");
            writer.Write("           <dd value=\"1\">" + resourceMgr.GetString("p_t_a_desc") + "</dd>");
            writer.Write("          </dl>");
            writer.Write("          </span>");
            writer.Write("         </span>");
            writer.Write("         <span id='dispOrderSavePanel' class='axisDisplay'><span id=\"order\"></span></span>");
            writer.Write("        </td>");
            writer.Write("       </tr>");
            writer.Write("      </table>");
            writer.Write("     </td>");
            writer.Write("    </tr>");
            writer.Write("    <tr>");
            writer.Write("     <td style=\"text-align:right\" colspan=3>");
            // The text attribute is split across three Write calls so the localized label lands
            // between its quotes; the label is written as is, with no encoding.
            writer.Write("      <span type='sbutton' id=\"editPanel\" style=\"margin-right: 5px;margin-bottom:5px\" text=\"");
            writer.Write(resourceMgr.GetString("com_all_edit"));
            writer.Write("\"></span>");
            // The ok and cancel buttons sit inside savePanel, which starts hidden, while the edit
            // button shows first; the two states are set only by these inline styles.
            writer.Write("      <span type='sbutton' id=\"savePanel\" class=\"saveStyle\" style='margin-bottom:5px;display:none;'>");
            writer.Write("       <span type='sbutton' style=\"margin-right: 5px\" id=\"okPanel\"  text=\"");
            writer.Write(resourceMgr.GetString("com_all_ok"));
            writer.Write("\"></span>");
            writer.Write("       <span type='sbutton' style=\"margin-right: 5px\" id=\"cancelPanel\" text=\"");
            writer.Write(resourceMgr.GetString("com_all_cancel"));
            writer.Write("\"></span>");
            writer.Write("      </span>");
            writer.Write("     </td>");
            writer.Write("    </tr>");
            writer.Write("   </table>");
            writer.Write("  </div>");
            writer.Write("  <div class=\"ft\"></div>");
            writer.Write(" </div>");
            writer.Write("</div>");
            // An empty, absolutely positioned div follows the panel container; it sits outside the
            // container and is written with no content.
            writer.Write("<div id='myCalId' style='position:absolute;'></div>");
        }
    }
}

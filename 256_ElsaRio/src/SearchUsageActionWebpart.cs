/*
 * Renders the search usage web part: a farm selector, a collapsible action panel (export, print,
 * search aspect and chart type) and a collapsible graph-settings editor (time window, page size,
 * x-axis and sort order). All labels come from one localized Resource that is resolved once in a
 * static field and shared by every instance. CreateChildControls adds the CSS and JavaScript links
 * to the page header, and Render writes the HTML body that client script finds by element id.
 * Unlike the check-out web part, most images here use fixed /_layouts paths rather than
 * WebPartUtility.LinkImage.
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
    /// Web part whose body is written directly in Render, and whose page-level stylesheet and
    /// script links are added in CreateChildControls.
    /// </summary>
    public class SearchUsageActionWebpart : GaldaLorWebPartBase
    {
        /// <summary>
        /// Static readonly, so I18NHelper.GetLocalizedResource runs once, when the type is
        /// initialised. The language read at that moment then applies to every instance and request
        /// in the application domain. If that call throws, the type fails to initialise, and every
        /// later use of this class throws TypeInitializationException.
        /// </summary>
        static readonly Resource m_Resource = I18NHelper.GetLocalizedResource(WebPartUtility.Language);

        /// <summary>
        /// WebPartExportMode.All lets every property be written when the web part is exported,
        /// including properties marked as sensitive.
        /// </summary>
        public SearchUsageActionWebpart()
        {
            this.ExportMode = WebPartExportMode.All;
        }

        /// <summary>
        /// Overrides Render itself rather than RenderContents. The markup is written first and
        /// base.Render is called last, so any base output follows this HTML.
        /// </summary>
        protected override void Render(HtmlTextWriter writer)
        {
            writer.Write("<div class=\"pnlContainer\">");
            // Farm label followed by an input with id searchUsageFarmSelect, which is the element
            // that script looks up to build the farm selector.
            writer.Write("  <span class='title_1'>" + m_Resource.SPIndexWebpartFarmString + "</span>");
            writer.Write("  <input id='searchUsageFarmSelect' />");
            writer.Write(" </span>");
            
            // These markers go to the response as HTML comments through the writer. They are not
            // parsed as server-side comments at this point.
            writer.Write("<!-- Actions Begin-->");
            writer.Write("   <div class=\"pnlChild\" style=\"border:0px\">");
            // The title image passes 'SearchUsage_ActionDiv' to openOrCloseAction. That id must
            // match the content div on the next line.
            writer.Write("  <div class=\"newActionTitle\"><img onclick=\"openOrCloseAction('SearchUsage_ActionDiv')\" class=\"NewActionOpenImg\" src=\"" + WebPartUtility.LinkImage("NewActionOpen.png") + "\"/><span>" + m_Resource.CommonActionString + "</span></div>");
            writer.Write("  <div class=\"newActionContent\" id=\"SearchUsage_ActionDiv\">");
            writer.Write("         <table cellpadding=\"0\" cellspacing=\"0\">");
            //***** Export to Screenshot *****
            writer.Write("           <tr><!-- Export to Screenshot -->");
            // This image path is fixed under /_layouts/RalmeNo/ReportCenter/Img rather than built
            // with WebPartUtility.LinkImage. Moving the image folder therefore means changing both
            // kinds of reference.
            writer.Write("             <td><img src=\"/_layouts/RalmeNo/ReportCenter/Img/actions_panel_icon_export.png\" style=\"margin:5,5,5,5px\" /></td>");
            // Action hooks are identified by id (spanExport, spanExportReport, spanPrint). The
            // inline markup gives them only hover styling.
            writer.Write("             <td><span id=\"spanExport\" class=\"title_2\" style=\"cursor:pointer\" onmouseover=\"textOnMouseOver(this);\"onmouseout=\"textOnMouseOut(this);\">" + m_Resource.CommonExportToScreenShotString + "</span></td>");
            writer.Write("           </tr>");
            //***** Export to Datasheet *****
            writer.Write("           <tr><!-- Export to Datasheet -->");
            writer.Write("             <td><img src=\"/_layouts/RalmeNo/ReportCenter/Img/actions_panel_icon_export_datasheet.png\" style=\"margin:5,5,5,5px\" /></td>");
            writer.Write("             <td><span id=\"spanExportReport\" class=\"title_2\" style=\"cursor:pointer\" onmouseover=\"textOnMouseOver(this);\"onmouseout=\"textOnMouseOut(this);\">" + m_Resource.CommonExportToDataSheetString + "</span></td>");
            writer.Write("           </tr>");
            //***** Print *****
            writer.Write("           <tr><!-- Print -->");
            writer.Write("             <td><img src=\"/_layouts/RalmeNo/ReportCenter/Img/actions_panel_icon_printer.png\" style=\"margin:5,5,5,5px\" /></td>");
            writer.Write("             <td><span id=\"spanPrint\" class=\"title_2\" style=\"cursor:pointer\" onmouseover=\"textOnMouseOver(this);\"onmouseout=\"textOnMouseOut(this);\">" + m_Resource.CommonPrintString + "</span></td>");
            writer.Write("           </tr>");
            //*****Display *****
            writer.Write("           <tr><!-- Display -->");
            writer.Write("             <td><img src=\"/_layouts/RalmeNo/ReportCenter/Img/actions_panel_icon_chart_type.png\" style=\"margin:5,5,5,5px\" /></td>");
            writer.Write("             <td><span class=\"title_2\">" + m_Resource.CommonDisplayString + "</span></td>");
            writer.Write("           </tr>");
            //***** Search Type *****
            writer.Write("           <tr><!-- Search Type -->");
            writer.Write("             <td></td>");
            writer.Write("             <td>");
            writer.Write("               <table class=\"text_2\" cellpadding=\"0\" cellspacing=\"0\">");
            writer.Write("                 <tr>");
            writer.Write("                   <td>");
            // Two radio placeholders share the name searchAspect, with value 0 for search terms
            // and 1 for search scopes. Search terms is the one rendered as checked, so it is the
            // initial selection.
            writer.Write("                     <span id=\"searchTermsRadio\" value='0' type=\"radio\" name=\"searchAspect\" checked=\"true\" text='" + m_Resource.SearchUsageSearchTermsString + "' ></span>");
            writer.Write("                   </td>");
            writer.Write("                 </tr>");
            writer.Write("                 <tr>");
            writer.Write("                   <td>");
            writer.Write("                     <span id=\"searchScopesRadio\" value='1' type=\"radio\" name=\"searchAspect\" text='" + m_Resource.SearchUsageSearchScopesString + "' ></span>");
            writer.Write("                   </td>");
            writer.Write("                 </tr>");
            writer.Write("               </table>");
            writer.Write("             </td>");
            writer.Write("           </tr>");
            //***** Chart Type *****
            writer.Write("           <tr>");
            writer.Write("             <td></td>");
            writer.Write("             <td>");
            writer.Write("                <table class=\"text_2\" cellpadding=\"0\" cellspacing=\"0\">");
            writer.Write("                  <tr>");
            writer.Write("                    <td>");
            // The chart anchors call clickBarChart or clickLineChart and then focus document.body.
            // They use href="#" rather than navigating anywhere.
            writer.Write("                      <a class=\"normalBarChart\" id=\"aBarChart\"  onclick=\"clickBarChart();document.body.focus()\" href=\"#\"></a>");
            writer.Write("                    </td>");
            writer.Write("                    <td>");
            writer.Write("                      <a class=\"normalLineChart\" id=\"aLineChart\"  onclick=\"clickLineChart();document.body.focus()\" href=\"#\"></a>");
            writer.Write("                    </td>");
            writer.Write("                 </tr>");
            writer.Write("               </table>");
            writer.Write("             </td>");
            writer.Write("           </tr>");
            writer.Write("         </table>");
            writer.Write("       </div>");
            writer.Write("       <div class=\"ft\"></div>");
            writer.Write("     </div>");
            writer.Write("<!-- Actions End-->");

            writer.Write("<!-- Graph Settings Begin-->");
            writer.Write("   <div class=\"pnlChild\" style=\"border:0px\">");
            // Same collapse pattern, keyed by 'SearchUsage_SettingDiv'. The id must stay distinct
            // from the action panel's id.
            writer.Write("  <div class=\"newActionTitle\"><img onclick=\"openOrCloseAction('SearchUsage_SettingDiv')\" class=\"NewActionOpenImg\" src=\"" + WebPartUtility.LinkImage("NewActionOpen.png") + "\"/><span>" + m_Resource.CommonGraphSettingsString + "</span></div>");
            writer.Write("  <div class=\"newActionContent\" id=\"SearchUsage_SettingDiv\">");
            writer.Write("         <table cellpadding=\"0\" cellspacing=\"0\" border=\"0\">");
            //***** Time Window *****
            writer.Write("           <tr><!-- Time Window -->");
            writer.Write("             <td width=\"29\"><img src=\"/_layouts/RalmeNo/ReportCenter/Img/actions_panel_icon_clock.png\" style=\"margin:5,5,5,5px\" /></td>");
            writer.Write("             <td width=\"184\"  style=\"padding-left:0px;\"><span class=\"title_2\" >" + m_Resource.CommonTimeWindowString + "</span></td>");
            writer.Write("           </tr>");
            writer.Write("             <tr>");
            writer.Write("               <td></td>");
            writer.Write("               <td style=\"padding-left:0px;\">");
            writer.Write("                 <table class=\"text_2\" cellspacing=\"0\" cellpadding=\"0\">");
            writer.Write("                    <tr>");
            writer.Write("                      <td width=\"*\" style=\"white-space:nowrap;padding-right:2px;\" align=\"left\">" + m_Resource.CommonFromString + ":</td>");
            writer.Write("                      <td width=\"150\" >");
            // Each setting has a read-only view span (fromSpan) and an edit span (fromEdit).
            // Neither is hidden in this markup, so which one shows is left to script and CSS
            // acting on these ids.
            writer.Write("                         <span id=\"fromSpan\"></span>");
            writer.Write("                         <span id=\"fromEdit\">");
            writer.Write("                           <span type=\"text\" id=\"fromTxt\" readonly=\"true\" width='120' ></span>");
            // The onlyPath attribute has no meaning to the browser on an img, and it takes effect
            // only if the script that finds the element by id reads it.
            writer.Write("                           <img id=\"fromImg\" src=\"/_layouts/RalmeNo/ReportCenter/Img/cal.gif\" onlyPath=\"true\" align=\"middle\"  title=\"" + m_Resource.CommonShowCalendarString + "\"/>");
            writer.Write("                         </span>");
            writer.Write("                      </td>");
            writer.Write("                    </tr>");
            writer.Write("                    <tr>");
            writer.Write("                      <td width=\"*\" style=\"white-space:nowrap;padding-right:2px;\" align=\"left\">" + m_Resource.CommonToString + ":</td>");
            writer.Write("                       <td>");
            writer.Write("                         <span id=\"toSpan\"></span>");
            writer.Write("                         <span id=\"toEdit\">");
            writer.Write("                             <span type=\"text\" id=\"toTxt\" readonly=\"true\" width='120' ></span>");
            writer.Write("                             <img id=\"toImg\" src =\"/_layouts/RalmeNo/ReportCenter/Img/cal.gif\" onlyPath=\"true\" align=\"middle\"  title=\"" + m_Resource.CommonShowCalendarString + "\"/>");
            writer.Write("                         </span>");
            writer.Write("                       </td>");
            writer.Write("                    </tr>");
            writer.Write("                 </table>");
            writer.Write("               </td>");
            writer.Write("            </tr>");
            //***** Axis Rules *****
            writer.Write("            <tr><!-- Axis Rules -->");
            writer.Write("               <td><img src=\"/_layouts/RalmeNo/ReportCenter/Img/axis_rules.png\" style=\"margin:5,5,5,5px\" /></td>");
            writer.Write("               <td  style=\"padding-left:0px;\"><span class=\"title_2\" >" + m_Resource.SearchUsageAxisRulesString + "</span></td>");
            writer.Write("            </tr>");
            writer.Write("            <tr>");
            writer.Write("               <td></td>");
            writer.Write("               <td style=\"padding-left:0px;\">");
            writer.Write("                  <table class=\"text_2\" cellspacing=\"0\" cellpadding=\"0\">");
            //*****  Display *****
            writer.Write("                  <tr>");
            writer.Write("                     <td style=\"padding-right:5px;\">" + m_Resource.CommonDisplayString + ":</td>");
            writer.Write("                     <td>");
            // The display span's initial text 10 and displayTxt's value 10 are the same page-size
            // default. Changing one without the other would make the read-only view disagree with
            // the editor.
            writer.Write("                         <span id=\"displaySpan\">10</span>");
            writer.Write("                         <span id=\"displayEdit\">");
            writer.Write("                             <span type=\"text\" id=\"displayTxt\" width='60'  value=\"10\" ></span>");
            writer.Write("                         </span>");
            writer.Write("                         <span style=\"padding-left:5px;\">" + m_Resource.SearchUsagePerPageString + "</span>");
            writer.Write("                     </td>");
            writer.Write("                  </tr>");
            //***** X Axis *****
            writer.Write("                  <tr>");
            writer.Write("                     <td style=\"padding-right:5px;\">" + m_Resource.SearchUsageXAxisString + ":</td>");
            writer.Write("                     <td>");
            writer.Write("                         <span id=\"xAxisSpan\">" + m_Resource.CommonTimeString + "</span>");
            writer.Write("                         <span id=\"xAxisEdit\">");
            // On change, passes the zero-based selectedIndex to changeSortBy, so option order
            // matters: index 0 is time and index 1 is search terms. The span starts showing the
            // time label to match the selected option.
            writer.Write("                             <span id=\"xAxisTxt\" type='select' style=\"width:190px\" onchange=\"changeSortBy(this.selectedIndex)\">");
            writer.Write("                                  <dl id=\"xAxisTxt_list\" class=\"AUISelectList\">");
            writer.Write("                                      <dd value=\"0\" selected>" + m_Resource.CommonTimeString + "</dd>");
            writer.Write("                                      <dd value=\"1\">" + m_Resource.SearchUsageSearchTermsString + "</dd>");
            writer.Write("                                  </dl>");
            writer.Write("                             </span>");
            writer.Write("                         </span>");
            writer.Write("                     </td>");
            writer.Write("                 </tr>");
            //***** Sort By *****
            writer.Write("                 <tr>");
            writer.Write("                     <td style=\"padding-right:5px;\">" + m_Resource.SearchUsageSortbyString + ":</td>");
            writer.Write("                     <td>");
            // The initial text, ascending, matches the option marked selected (value 0). Value 1
            // is descending.
            writer.Write("                         <span id=\"sortBySpan\">" + m_Resource.CommonAscendingString + "</span>");
            writer.Write("                         <span id=\"sortByEdit\">");
            writer.Write("                             <span id=\"sortByTxt\" type='select' style=\"width:190px\" >");
            writer.Write("                                  <dl id=\"sortByTxt_list\" class=\"AUISelectList\">");
            writer.Write("                                      <dd value=\"0\" selected>" + m_Resource.CommonAscendingString + "</dd>");
            writer.Write("                                      <dd value=\"1\">" + m_Resource.SearchUsageDescendingString + "</dd>");
            writer.Write("                                  </dl>");
            writer.Write("                             </span>");
            writer.Write("                         </span>");
            writer.Write("                     </td>");
            writer.Write("                 </tr>");
            writer.Write("               </table>");
            writer.Write("              </td>");
            writer.Write("            </tr>");
            // ***** Edit Button*****
            writer.Write("            <tr style='height:50px'>");
            writer.Write("               <td width=\"30px\"></td>");
            writer.Write("               <td align=\"right\" style=\"padding-bottom:5px;padding-right:5px;\" width=\"235px\">");
            writer.Write("                 <span id=\"editGraphSettingSpan1\">");
            // The button label is written by its own Write call, between the call that opens the
            // single-quoted text attribute and the call that closes it.
            writer.Write("                     <span type='sbutton' id=\"graphSettingEditSpan\" text='");
            writer.Write(m_Resource.CommonEditString);
            writer.Write("'></span>");
            writer.Write("                 </span>");

            // The OK and Cancel buttons are grouped under editGraphSettingSpan2, apart from the
            // Edit button in editGraphSettingSpan1. Both groups are rendered without an inline
            // display setting.
            writer.Write("                 <span id=\"editGraphSettingSpan2\">");
            writer.Write("                 <span type='sbutton' id=\"graphSettingOKSpan\"  style=\"margin-right:5px;\" text='");
            writer.Write(m_Resource.CommonOkString);
            writer.Write("'></span>");
            writer.Write("                 <span type='sbutton'  id=\"graphSettingCancelSpan\" text='");
            writer.Write(m_Resource.CommonCancelString);
            writer.Write("'></span>");
            writer.Write("                 </span>");
            writer.Write("               </td>");
            writer.Write("            </tr>");
            writer.Write("           </table>");
            writer.Write("        </div>");
            writer.Write("        <div class=\"ft\"></div>");
            writer.Write("    </div>");
            writer.Write("<!-- Graph Settings Begin-->");

            writer.Write("</div>");
            // Runs after all the markup above, so whatever the base class renders comes after it.
            base.Render(writer);
        }

        /// <summary>
        /// Adds all stylesheet and script links as a single LiteralControl in the page head, after
        /// the base class has created its own child controls.
        /// </summary>
        protected override void CreateChildControls()
        {
            base.CreateChildControls();
            
            // Tags are emitted in the order they are concatenated, and browsers run ordinary
            // script tags in document order. Reordering the yahoo, element, calendar or AUI links
            // therefore changes which script has run before the next one loads.
            LiteralControl linkcss =
                new LiteralControl(WebPartUtility.LinkCss("ReportCenterMain.css") +
                                   WebPartUtility.LinkCss("myCalendar/assets/calendar.css") +
                                   WebPartUtility.LinkCss("infrastructure/realtimemonitor/SearchUsage/SearchUsage.css") +
                                   WebPartUtility.LinkJavaScript("yahoo/yahoo-min.js") +
                                   WebPartUtility.LinkJavaScript("Client/scripts/RC/AveClientCore.js") +
                                   WebPartUtility.LinkJavaScript("yahoo-dom-event/yahoo-dom-event.js") +
                                   WebPartUtility.LinkJavaScript("element/element-beta-min.js") +
                                   WebPartUtility.LinkJavaScript("myCalendar/calendar.js") +
                                   WebPartUtility.LinkCss("AUI/css/AUICoreBlue.css") +
                                   WebPartUtility.LinkJavaScript("AUI/lib/AUICore.js") +
                                   WebPartUtility.LinkJavaScript("AUI/lib/AUI_UI.js")
                                  );
            // Page.Header is null unless the page's head element has runat="server". In that case
            // this line throws.
            this.Page.Header.Controls.Add(linkcss);
        }
    }
}

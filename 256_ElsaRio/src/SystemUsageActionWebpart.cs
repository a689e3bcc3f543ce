/*
 * Renders an actions panel for a usage report. It writes a scopes input, a user-mode select with a
 * user input, an actions box (screenshot export, data export, print, top or bottom hits) and a
 * settings box with edit, ok and cancel buttons. The whole panel is written in Render before
 * base.Render, and labels come from one localized Resource object shared through a static field.
 * CreateChildControls adds only the main stylesheet to the page header. All behaviour is bound in
 * the browser through the ids and inline handlers written here.
 */
using System;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI;
using System.Web.UI.WebControls;
using ElsaRio.LanguageResources;
using System.Web.UI.HtmlControls;
using JalnoRia;

namespace ElsaRio
{
    public class SystemUsageActionWebpart : GaldaLorWebPartBase
    {
        /// <summary>
        /// Because the field is static and readonly, the resource is resolved once, when the type
        /// is first initialized. Every instance in the application domain then shares the language
        /// that WebPartUtility.Language reported at that moment.
        /// </summary>
        private readonly static Resource m_Resource = I18NHelper.GetLocalizedResource(WebPartUtility.Language);

        public SystemUsageActionWebpart()
        {
            // Allows every property, sensitive ones included, to be exported with the web part.
            this.ExportMode = System.Web.UI.WebControls.WebParts.WebPartExportMode.All;
        }

        /// <summary>
        /// Overrides Render rather than RenderContents, so this markup is written before whatever
        /// base.Render produces at the end.
        /// </summary>
        protected override void Render(HtmlTextWriter writer)
        {
            // Written as an HTML comment, so it reaches the browser and is visible in the page
            // source.
            writer.Write("<!-- \"Actions\" panel -->");
            writer.Write("<div class=\"pnlContainer\" style=\"position:static;\">");
            writer.Write("  <div id=\"SearchUsageSearchScopesDiv\"style=\"width:100%\">");
            writer.Write("      <span class='title_1'>" + m_Resource.SearchUsageSearchScopesString + ":</span>");
            writer.Write("      <span style='display:block;margin-left:0px;'>");
            writer.Write("      <input id='siteUsageAllProfilesSelect' />");
            writer.Write("      </span>");

            // A select built from a span and a dl list; its onchange passes the chosen value to
            // getIntervalUnit. The values are 0 for all users (preselected), 1 to include users
            // and 2 to exclude them, and those last two labels end with a colon that leads into
            // the siteUsageAllUserSelect input below.
            writer.Write(
                "<span type=\"select\" style=\"display:inline;\" class=\"AUISelectList\" id='UserMode' width='120px' onchange='getIntervalUnit(this.value);'>" +
                "<dl id=\"UserMode_list\" class=\"AUISelectList\">");
            writer.Write("      <dd value='0' selected>" + m_Resource.IncludeAllUsers + "</dd>");
            writer.Write("      <dd value='1' >" + m_Resource.IncludeUsers + ":</dd>");
            writer.Write("      <dd value='2' >" + m_Resource.ExcludeUsers + ":</dd>");
            writer.Write("  </dl>");
            writer.Write(
                "</span>");

            writer.Write("      <span style='display:block;margin-left:0px;'>");
            writer.Write("      <input id='siteUsageAllUserSelect' />");
            writer.Write("      </span>");
            writer.Write("  </div>");

            writer.Write("  <div class=\"pnlChild\" style=\"border:0px\">");
            // openOrCloseAction('SSU_ActionDiv') names the content div on the next line; renaming
            // one requires renaming the other.
            writer.Write("      <div class=\"newActionTitle\" ><img onclick=\"openOrCloseAction('SSU_ActionDiv')\" class=\"NewActionOpenImg\" src=\"" + WebPartUtility.LinkImage("NewActionOpen.png") + "\"/><span>" + m_Resource.CommonActionString + "</span></div>");
            writer.Write("      <div class=\"newActionContent\" id=\"SSU_ActionDiv\">");
            writer.Write("            <table cellpadding=\"0\" cellspacing=\"0\">");
            writer.Write("                <!-- Export -->");
            writer.Write("                <tr>");
            // These icon paths are fixed strings under /_layouts, while the header icon above is
            // built with WebPartUtility.LinkImage.
            writer.Write("                    <td style=\"width:30px;\"><img src=\"/_layouts/RalmeNo/ReportCenter/Img/actions_panel_icon_export.png\" style='margin:5 5 5 5px' /></td>");
            writer.Write("                    <td>");
            writer.Write("                         <span id=\"spanExport\" class=\"title_2\" style=\"cursor:pointer\" onmouseover=\"textOnMouseOver(this);\"onmouseout=\"textOnMouseOut(this);\">" + m_Resource.CommonExportToScreenShotString + "</span>");
            writer.Write("                    </td>");
            writer.Write("                </tr>");
            writer.Write("                <tr>");
            writer.Write("                    <td><img  src=\"/_layouts/RalmeNo/ReportCenter/Img/actions_panel_icon_export_datasheet.png\" style='margin:5 5 5 5px' /></td>");
            writer.Write("                    <td>");
            // Only the data-sheet entry has an inline click handler, clickExportReport(); the
            // screenshot and print spans carry hover handlers only.
            writer.Write("                         <span id=\"spanExportReport\" class=\"title_2\" style=\"cursor:pointer\" onclick=\"clickExportReport()\" onmouseover=\"textOnMouseOver(this);\"onmouseout=\"textOnMouseOut(this);\">" + m_Resource.CommonExportToDataSheetString + "</span>");
            writer.Write("                    </td>");
            writer.Write("                </tr>");

            writer.Write("                <!-- Print -->");
            writer.Write("                <tr>");
            writer.Write("                    <td><img src=\"/_layouts/RalmeNo/ReportCenter/Img/actions_panel_icon_printer.png\" style='margin:5 5 5 5px' /></td>");
            writer.Write("                    <td>");
            writer.Write("                         <span id=\"spanPrint\"  class=\"title_2\" style=\"cursor:pointer\" id=\"spanExport\" onmouseover=\"textOnMouseOver(this);\"onmouseout=\"textOnMouseOut(this);\" >" + m_Resource.CommonPrintString + "</span>");
            writer.Write("                    </td>");
            writer.Write("                </tr>");

            writer.Write("                <tr><!-- Display -->");
            writer.Write("                  <td><img src=\"/_layouts/RalmeNo/ReportCenter/Img/actions_panel_icon_chart_type.png\" style='margin:5 5 5 5px' /></td>");
            writer.Write("                  <td><span class=\"title_2\">" + m_Resource.CommonDisplayString + "</span></td>");
            writer.Write("                </tr>");

            writer.Write("                <tr><!-- Site Usage Type -->");
            writer.Write("                  <td></td>");
            writer.Write("                  <td>");
            writer.Write("                    <table class=\"text_2\" cellpadding=\"0\" cellspacing=\"0\">");
            writer.Write("                      <tr>");
            writer.Write("                        <td>");
            // Both spans share the name siteUsageHits; topHitsRadio starts checked, matching the
            // top-hits text written into hitsImgTitle in the settings box.
            writer.Write("                          <span id=\"topHitsRadio\" type=\"radio\" name=\"siteUsageHits\" checked=\"true\" text=\"" + m_Resource.SiteUsageTopHitsString + "\"></span>");
            writer.Write("                        </td>");
            writer.Write("                      </tr>");
            writer.Write("                      <tr>");
            writer.Write("                        <td>");
            writer.Write("                          <span id=\"bottomHitsRadio\" type=\"radio\" name=\"siteUsageHits\" text=\"" + m_Resource.SiteUsageBottomHitsString + "\"></span>");
            writer.Write("                        </td>");
            writer.Write("                      </tr>");
            writer.Write("                    </table>");
            writer.Write("                  </td>");
            writer.Write("                </tr>");
            writer.Write("            </table>");
            writer.Write("        </div>");
            writer.Write("        <div class=\"ft\"></div>");
            writer.Write("    </div>");

            writer.Write("  <div class=\"pnlChild\" style=\"border:0px\">");
            // Settings box toggled through SSU_SettingDiv, the id of the content div that follows.
            writer.Write("      <div class=\"newActionTitle\" ><img onclick=\"openOrCloseAction('SSU_SettingDiv')\" class=\"NewActionOpenImg\" src=\"" + WebPartUtility.LinkImage("NewActionOpen.png") + "\"/><span>" + m_Resource.CommonSettingsString + "</span></div>");
            writer.Write("      <div class=\"newActionContent\" id=\"SSU_SettingDiv\">");
            writer.Write("            <table cellpadding=\"0\" cellspacing=\"0\" style=\"width:100%;\">");
            writer.Write("                <tr>");
            writer.Write("                    <td>");
            writer.Write("                        <table class=\"text_2\" cellspacing=\"0\" cellpadding=\"0\">");
            writer.Write("                            <tr>");
            writer.Write("                                <td><img src=\"/_layouts/RalmeNo/ReportCenter/Img/topHits.png\" style='margin:5 5 5 5px' /></td>");
            writer.Write("                                <td style=\"\"><nobr><span id=\"hitsImgTitle\" >" + m_Resource.SiteUsageTopHitsString + "</span></nobr></td>");
            writer.Write("                            </tr>");
            writer.Write("                        </table>");
            writer.Write("                    </td>");
            writer.Write("                </tr>");
            writer.Write("                <tr>");
            writer.Write("                    <td style=\"padding-top:0px;\">");
            // Written empty; any content here appears only through client script.
            writer.Write("                        <div id=\"displayPlain\"></div>");
            writer.Write("                    </td>");
            writer.Write("                </tr>");
            writer.Write("                <tr>");
            writer.Write("                    <td align=\"right\" style=\"padding-right:5px;text-align:right\">");
            // editPanel is visible and savePanel hidden, so the box starts in view mode. The ok
            // and cancel buttons call saveSettings and cancelSettings, while the edit button has
            // no inline handler.
            writer.Write("                        <span id=\"editPanel\">");
            writer.Write("                            <span  text=\"" + m_Resource.CommonEditString + "\" type=\"sbutton\" id=\"siteUsageEditBt\" >");
            writer.Write("                            </span>");
            writer.Write("                        </span>");
            writer.Write("                        <span id=\"savePanel\"  style=\"display:none;\">");
            writer.Write("                            <span style=\"margin-right:5px;\" onclick=\"saveSettings()\" text=\"" + m_Resource.CommonOkString + "\" type=\"sbutton\" id=\"siteUsageOkBt\">");
            writer.Write("                            </span>");
            writer.Write("                            <span onclick=\"cancelSettings()\" text=\"" + m_Resource.CommonCancelString + "\" type=\"sbutton\" id=\"siteUsageCancelBt\">");
            writer.Write("                            </span>");
            writer.Write("                        </span>");
            writer.Write("                    </td>");
            writer.Write("                </tr>");
            writer.Write("            </table>");
            writer.Write("        </div>");
            writer.Write("        <div class=\"ft\"></div>");
            writer.Write("    </div>");
            writer.Write("</div>");
            // Called last so base output follows the custom panel.
            base.Render(writer);
        }

       

       /// <summary>
       /// Base child controls are created before the stylesheet link is added.
       /// </summary>
       protected override void CreateChildControls()
        {
            base.CreateChildControls();
            // Only ReportCenterMain.css is linked. This class adds no script links, although its
            // markup calls functions such as openOrCloseAction, getIntervalUnit and saveSettings.
            LiteralControl cssLink = new LiteralControl(WebPartUtility.LinkCss("ReportCenterMain.css"));
            // Page.Header is null unless the page head runs at the server, in which case this line
            // throws.
            this.Page.Header.Controls.Add(cssLink);
        }
    }
}

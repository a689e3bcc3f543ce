/*
 * Renders a static HTML detail panel after the base web part's content: an empty detailBar
 * container, a filter-settings box, and an absolutely positioned div for a calendar. The filter
 * box holds two radio buttons in one group, a criteria text box with an Add button, a table with
 * only its header row, and apply and cancel buttons with no caption. Visible labels come from a
 * localized resource that all instances share. The controls carry ids but no server-side handlers,
 * so no input is read back here.
 */
using System.Web.UI.WebControls.WebParts;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;

using Microsoft.SharePoint;
using Microsoft.SharePoint.WebControls;
using Microsoft.SharePoint.WebPartPages;

namespace ElsaRio
{
    /// <summary>
    /// This class is used to render the detail panel of the SearchUsage page.
    /// </summary>
    public class SearchUsageDetailWebpart : JalnoRia.GaldaLorWebPartBase
    {

        protected override void RenderContents(HtmlTextWriter writer)
        {
            // Base content is written first, so this panel follows it in the output.
            base.RenderContents(writer);
            //container for chart picture and chart export and save buttons.
            writer.Write("<div id=\"detailBar\" style=\"width:100%;position:relative;top:50px;" +
                         "background:#FFF;\">");
            writer.Write("</div>");
            //filter div
            writer.Write("<div id=\"advanceSettingDiv\">");
            writer.Write("    <div id=\"advanceSettingTitle\">");
            // The title text is a fixed literal, unlike the other captions, which come from
            // m_Resource.
            writer.Write("         <span id=\"titleSpan\">" + "NorreZo" + "</span>");
            writer.Write("         <span id=\"closeSpan\">");
            writer.Write("         </span>");
            writer.Write("    </div>");
            writer.Write("    <div id=\"advanceSettingBody\">");

            writer.Write("        <div id=\"allRecordsDiv\">");
            // Both radios share the name filterSetting, so selecting one clears the other; the
            // all-records option starts checked.
            writer.Write("           <input type=\"radio\" id=\"allRecordsRadio\" name=\"filterSetting\" checked/><label for=\"allRecordsRadio\">" + m_Resource.SearchUsageShowchartwithallrecordsString + "</label>");
            writer.Write("        </div>");
            writer.Write("        <div id=\"filterSettingTitle\">");
            writer.Write("           <input type=\"radio\" id=\"filterSettingRadio\" name=\"filterSetting\"/><label for=\"filterSettingRadio\">" + m_Resource.SearchUsageFiltersettingsString + ":</label>");
            writer.Write("        </div>");
            writer.Write("        <div id=\"filterSettingDiv\">" + m_Resource.SearchUsageTypeString + ":&nbsp;" + m_Resource.SearchUsageSearchScopesCriteriaString + ":");
            writer.Write("           <input type=\"text\" id=\"searchCriteriaTxt\" size=12/>");
            writer.Write("           <input type=\"button\" value=\"" + m_Resource.CommonAddString + "\" id=\"addBtn\" />");
            writer.Write("        </div>");

            writer.Write("        <div id=\"filterSettingTableDiv\">");
            // The table is emitted with only its header row of type, criteria and delete columns.
            writer.Write("            <table id=\"filterSettingTable\" cellspacing=\"0\" cellpadding=\"0\">");
            writer.Write("              <tr id=\"filterSettingTableHead\">");
            writer.Write("                <td width=100>" + m_Resource.SearchUsageTypeString + "</td>");
            writer.Write("                <td width=200>" + m_Resource.SearchUsageCriteriaString + "</td>");
            writer.Write("                <td width=56>" + m_Resource.SearchUsageDeleteString + "</td>");
            writer.Write("              </tr>");
            writer.Write("            </table>");
            writer.Write("        </div>");

            writer.Write("        <div id=\"filterSettingBtnDiv\">");
            writer.Write("            <span id=\"filterSettingApplySpan\">");
            // Both buttons are written with empty captions.
            writer.Write("               <button id=\"filterSettingApplyBtn\" type=\"button\"></button>");
            writer.Write("            </span>");
            writer.Write("            <span>");
            writer.Write("               <button id=\"filterSettingCancelBtn\" type=\"button\"></button>");
            writer.Write("            </span>");
            writer.Write("        </div>");
            writer.Write("    </div>");
            writer.Write("</div>");
            //div for date selector
            writer.Write(           "<div id=\"myCalId\" style=\"position:absolute;z-index:50\"></div><!-- For Calendar -->");
        }
        /// <summary>
        ///  language resource.
        /// </summary>
        private readonly static Resource m_Resource = I18NHelper.GetLocalizedResource(WebPartUtility.Language);
    }
}

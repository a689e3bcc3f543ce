/*
 * Builds a filter, actions and settings panel as hand-written HTML with no server-side behaviour.
 * It writes a profile input, a three-way user selector with a filter input, and an Actions box for
 * export, print and a bar-chart display. It also writes a Settings box with time window, per-page
 * and sort fields and Edit/OK/Cancel buttons. The elements carry fixed ids and inline calls such
 * as openOrCloseAction, getIntervalUnit and textOnMouseOver for client script. OnInit runs first:
 * it links calendar and yahoo scripts and styles into the page head and picks the resource manager
 * that Render uses for every label.
 */
using System;
using System.Runtime.InteropServices;
using System.Web.Services;
using System.Web.UI;
using System.Web.UI.WebControls.WebParts;
using JalnoRia;
using System.Resources;
using Microsoft.SharePoint;
using ElsaRio.LanguageResources;

namespace ElsaRio
{
    /// <summary>
    /// Fixes the value of Type.GUID for this class so it stays the same across builds.
    /// </summary>
    [Guid("bc8e1b5d-8057-472b-99f7-3a4fceee9c50")]
    public class MostActiveActionWebpart : JalnoRia.GaldaLorWebPartBase
    {
        #region Variables

        /// <summary>
        /// Assigned at the end of OnInit. Render reads it for every localized string without a null
        /// check, so it must be set before rendering.
        /// </summary>
        private ResourceManager resourceMgr;
        /// <summary>
        /// Holds the link markup that OnInit adds to the page head.
        /// </summary>
        private LiteralControl mJsCssFiles;

        #endregion

        #region protected override void Render(HtmlTextWriter writer)
        /// <summary>
        /// All panel markup is written before base.Render is called, so whatever the base class
        /// renders appears after this HTML.
        /// </summary>
        protected override void Render(HtmlTextWriter writer)
        {
            // Puts the server control's UniqueID in a hidden input with the fixed id
            // MAU_ACTION_WEBPART_ID, so client script can read which web part instance the panel
            // belongs to.
            writer.Write("<input type='hidden' id='MAU_ACTION_WEBPART_ID' value=\"" + UniqueID + "\" />");

            //Profile
            writer.Write("<div class=\"pnlContainer\">");
            // The nobr opened here wraps the profile label and input together with the user
            // selector and filter input; it closes after the filter input.
            writer.Write(" <nobr><label class=\"title_1\" style='margin-left:15px;margin-right:15px;'>" + resourceMgr.GetString("com_all_profiles") + ": </label><br/><input id=\"MAU_Profile_Sel\"/>");

            /*User Selector*/
            writer.Write("<br/><span type=\"select\" style=\"display:inline;\" class=\"AUISelectList\" id='UserMode' width='120px' onchange='getIntervalUnit(this.value);'><dl id=\"UserMode_list\" class=\"AUISelectList\">");
            // Values 0, 1 and 2 carry the com_IncludeAllUsers, com_IncludeUsers and
            // com_ExcludeUsers labels, and option 0 is preselected. The enclosing span's onchange
            // passes the chosen value to getIntervalUnit.
            writer.Write("      <dd value='0' selected>" + resourceMgr.GetString("com_IncludeAllUsers") + "</dd>");
            writer.Write("      <dd value='1' >" + resourceMgr.GetString("com_IncludeUsers") + ":</dd>");
            writer.Write("      <dd value='2' >" + resourceMgr.GetString("com_ExcludeUsers") + ":</dd>");
            writer.Write("  </dl>");
            writer.Write("  </span>");
            // The filter input comes straight after the selector, and the labels of options 1 and
            // 2 end with a colon.
            writer.Write(" <br/><input id=\"MAU_UserFilter_Sel\" />");
            writer.Write(" </nobr>");

            //Actions
            writer.Write(" <div class=\"pnlChild\" style=\"width:300px;float:right;border:0px;\">");
            // The string passed to openOrCloseAction is the same as the id on the next div,
            // MAUActionDiv. Changing one without the other breaks the pairing between the title
            // and its box.
            writer.Write("  <div class=\"newActionTitle\"><img onclick=\"openOrCloseAction('MAUActionDiv')\" class=\"NewActionOpenImg\" src=\"" + WebPartUtility.LinkImage("NewActionOpen.png") + "\"/><span>" + resourceMgr.GetString("com_all_action") + "</span></div>");
            writer.Write("  <div class=\"newActionContent\" id=\"MAUActionDiv\">");
            writer.Write("   <table cellpadding=\"2\" cellspacing=\"2\">");
            writer.Write("    <tr>");
            // Each action is a two-cell row: an icon whose URL comes from
            // WebPartUtility.LinkImage, then a localized caption.
            writer.Write("     <td><img src=\"" + WebPartUtility.LinkImage("NewExportScreen.png") + "\"/></td>");
            writer.Write("     <td>");
            writer.Write("      <span id=\"spanExportToScreenShot\" class=\"title_2\" >" + resourceMgr.GetString("com_all_export_screen") + "</span>");
            writer.Write("     </td>");
            writer.Write("    </tr>");
            writer.Write("    <tr>");
            writer.Write("     <td><img src=\"" + WebPartUtility.LinkImage("NewExportDataSheet.png") + "\"/></td>");
            writer.Write("     <td>");
            // Like the screenshot export above, this caption has an id for script to find but no
            // inline handler in this markup.
            writer.Write("      <span id=\"spanExportToDataSheet\"  class=\"title_2\" >" + resourceMgr.GetString("com_all_export_data") + "</span>");
            writer.Write("     </td>");
            writer.Write("    </tr>");
            writer.Write("    <tr>");
            writer.Write("     <td><img src=\"" + WebPartUtility.LinkImage("NewPrint.png") + "\"/></td>");
            writer.Write("     <td>");
            // Print is the only caption here with hover handlers and a pointer cursor.
            writer.Write("      <span id=\"spanPrint\" class=\"title_2\" style=\"cursor:pointer\" onmouseover=\"textOnMouseOver(this);\" onmouseout=\"textOnMouseOut(this);\">" + resourceMgr.GetString("com_all_print") + "</span>");
            writer.Write("     </td>");
            writer.Write("    </tr>");
            writer.Write("    <tr>");
            writer.Write("     <td><img src=\"" + WebPartUtility.LinkImage("NewDisplay.png") + "\"/></td>");
            writer.Write("     <td><span class=\"title_2\">" + resourceMgr.GetString("com_all_display") + "</span></td>");
            writer.Write("    </tr>");
            writer.Write("    <tr>");
            writer.Write("     <td></td>");
            writer.Write("     <td>");
            writer.Write("      <table class=\"text_2\" cellpadding=\"2\" cellspacing=\"0\">");
            writer.Write("       <tr>");
            writer.Write("        <td>" + resourceMgr.GetString("mau_a_usage") + ": </td>");
            writer.Write("        <td><image id=\"aBarChart\" src=\"" + WebPartUtility.LinkImage("NewBarNormal.png") + "\"></image></td>");
            writer.Write("       </tr>");
            writer.Write("      </table>");
            writer.Write("     </td>");
            writer.Write("    </tr>");
            writer.Write("   </table>");
            writer.Write("  </div>");
            writer.Write("  <div class=\"ft\"></div>");
            writer.Write(" </div>");

            //Settings
            writer.Write(" <div class=\"pnlChild\" style=\"width:300px;float:right;border:0px;\">");
            // Same pairing as the Actions title: MAUSettingDiv here must equal the id on the div
            // that follows.
            writer.Write("  <div class=\"newActionTitle\" ><img onclick=\"openOrCloseAction('MAUSettingDiv')\" class=\"NewActionOpenImg\" src=\"" + WebPartUtility.LinkImage("NewActionOpen.png") + "\"/><span>" + resourceMgr.GetString("com_all_settings") + "</span></div>");
            writer.Write("  <div class=\"newActionContent\" id=\"MAUSettingDiv\">");
            writer.Write("   <table cellpadding=\"2\" cellspacing=\"2\"  style=\"table-layout:auto;\">");
            writer.Write("    <tr>");
            // The fixed 29px and 119px widths on the icon and caption cells match the ruler row
            // further down, which uses the same widths.
            writer.Write("     <td style=\"width:29px;\"><img src=\"" + WebPartUtility.LinkImage("NewClock.png") + "\"/></td>");
            writer.Write("     <td style=\"width:119px;\">");
            writer.Write("      <span class=\"title_2\">" + resourceMgr.GetString("com_all_timewindow") + "</span>");
            writer.Write("     </td>");
            writer.Write("    </tr>");
            writer.Write("    <tr>");
            writer.Write("     <td></td>");
            writer.Write("     <td colspan=2>");
            writer.Write("      <table class=\"text_2\" cellpadding=\"2\" cellspacing=\"2\">");
            writer.Write("       <tr>");
            writer.Write("        <td><span class=\"text_2\">" + resourceMgr.GetString("com_all_from") + ": </span></td>");
            writer.Write("        <td>");
            // Each setting is written twice. The edit form has class hideCell and starts hidden
            // with display:none; the display form has class displayCell and starts visible. The
            // pairs are startTimeInput/startTimePlain, endTimeInput/endTimePlain,
            // selPerPageSpan/perPageNumSpan and axisHide/axisDisplay.
            writer.Write("         <span id='startTimeInput' class='hideCell' style='display: none'>");
            // The start-time field's id has the MAU_ prefix while the end-time field is plain
            // txtEndTime, so script must use the ids exactly as written.
            writer.Write("          <span type=\"text\" id=\"MAU_txtStartTime\" readonly=\"true\" size=\"8\"></span>");
            writer.Write("          <img id=\"imgStartTime\" src=\"" + WebPartUtility.LinkImage("cal.gif") + "\" align=\"middle\" style=\"border:1px solid black;cursor:pointer;margin-left:5px;\"  />");
            writer.Write("         </span>");
            writer.Write("         <span id=\"startTimePlain\" class='displayCell'></span>");
            writer.Write("        </td>");
            writer.Write("       </tr>");
            writer.Write("       <tr>");
            writer.Write("        <td>");
            writer.Write("         <span class=\"text_2\">" + resourceMgr.GetString("com_all_to") + ": </span>");
            writer.Write("        </td>");
            writer.Write("        <td>");
            writer.Write("         <span id=\"endTimeInput\" class='hideCell' style='display: none'>");
            writer.Write("          <span type=\"text\" id=\"txtEndTime\" readonly=\"true\" size=\"8\" ></span>");
            writer.Write("          <img id=\"imgEndTime\" src=\"" + WebPartUtility.LinkImage("cal.gif") + "\" align=\"middle\" style=\"border:1px solid black;cursor:pointer;margin-left:5px;\" />");
            writer.Write("         </span>");
            writer.Write("         <span id=\"endTimePlain\" class='displayCell'></span>");
            writer.Write("        </td>");
            writer.Write("       </tr>");
            writer.Write("      </table>");
            writer.Write("     </td>");
            writer.Write("    </tr>");
            writer.Write("    <tr>");
            writer.Write("     <td style=\"width:29px;\"><img src=\"" + WebPartUtility.LinkImage("NewRuler.png") + "\"/></td>");
            // The run of non-breaking spaces pads the caption cell wider than its text.
            writer.Write("     <td style=\"width:119px;\"><span class=\"title_2\" >" + resourceMgr.GetString("com_all_axisrules") + "</span>&nbsp;&nbsp;&nbsp;&nbsp;&nbsp;&nbsp;&nbsp;&nbsp;&nbsp;</td>");
            writer.Write("    </tr>");
            writer.Write("    <tr>");
            writer.Write("     <td></td>");
            writer.Write("     <td colspan=2>");
            writer.Write("      <table class=\"text_2\" cellpadding=\"2\" cellspacing=\"2\">");
            writer.Write("       <tr>");
            writer.Write("        <td>");
            writer.Write("         <span class=\"text_2\">" + resourceMgr.GetString("com_all_display") + ": </span>");
            writer.Write("        </td>");
            writer.Write("        <td>");
            writer.Write("         <span id='selPerPageSpan' class='hideCell' style='display: none'>");
            // Both the editable selPerPage and the displayed perPageNum are followed by the same
            // com_all_perpage caption.
            writer.Write("          <span id=\"selPerPage\" type=\"text\" width=\"30\"></span>");
            writer.Write("          <span>" + resourceMgr.GetString("com_all_perpage") + "</span>");
            writer.Write("         </span>");
            writer.Write("         <span id='perPageNumSpan' class='displayCell'>");
            writer.Write("          <span id=\"perPageNum\" style=\"margin-right: 5px\"></span>");
            writer.Write("          <span>" + resourceMgr.GetString("com_all_perpage") + "</span>");
            writer.Write("         </span>");
            writer.Write("        </td>");
            writer.Write("       </tr>");
            writer.Write("       <tr>");


            writer.Write("        <td><span class=\"text_2\">" + resourceMgr.GetString("uss_sort_by") + ":</span></td>");
            writer.Write("        <td>");
            writer.Write("         <span id=\"axisHide\" class='axisHide' style='display: none'>");
            // Sort choices use values 0 to 3, with option 0 preselected. Each entry's title and
            // text come from the same resource key, so the tooltip repeats the label.
            writer.Write("          <span type=\"select\" width=\"120\" id='selOrder' >");
            writer.Write("          \t<dl id=\"selOrder_list\" class=\"AUISelectList\">");
            writer.Write("           <dd title='" + resourceMgr.GetString("uss_sort_namea") + "' value=\"0\" selected>" + resourceMgr.GetString("uss_sort_namea") + "</dd>");
            writer.Write("           <dd title='" + resourceMgr.GetString("uss_sort_named") + "' value=\"1\">" + resourceMgr.GetString("uss_sort_named") + "</dd>");
            writer.Write("           <dd title='" + resourceMgr.GetString("uss_sort_mau") + "' value=\"2\">" + resourceMgr.GetString("uss_sort_mau") + "</dd>");
            writer.Write("           <dd title='" + resourceMgr.GetString("uss_sort_lau") + "' value=\"3\">" + resourceMgr.GetString("uss_sort_lau") + "</dd>");
            writer.Write("          \t</dl>");
            writer.Write("          </span>");
            writer.Write("         </span>");


            writer.Write("         <span id=\"axisDisplay\" class='axisDisplay'>");
            // The display form of the sort order is an empty span with id order, shown while the
            // selOrder editor above stays hidden.
            writer.Write("          <span id=\"order\" style='margin-right: 5px'></span>");
            writer.Write("         </span>");
            writer.Write("        </td>");
            writer.Write("       </tr>");
            writer.Write("      </table>");
            writer.Write("     </td>");
            writer.Write("    </tr>");
            writer.Write(@"<tr>");
            writer.Write(@"<td></td>");
            writer.Write(@"<td></td>");
            // This row has three cells, where the rows above use one cell plus a colspan=2 cell,
            // so the buttons sit in a third column padded 50px from the left.
            writer.Write(@"        <td style='padding-left:50px' align=""right"" width=""120px"">");
            // editAxis starts visible, while OkAxis and CancelAxis start with display:none. All
            // three are spans with type "sbutton" and a localized text attribute, not button
            // elements.
            writer.Write("         <span id=\"editAxis\" type=\"sbutton\" text=\"" + resourceMgr.GetString("com_all_edit") + "\" >");
            writer.Write("         </span>");
            writer.Write(@"<table ><tr><td align=""right"">");
            writer.Write("         <span id=\"OkAxis\" type=\"sbutton\" text=\"" + resourceMgr.GetString("com_all_ok") + "\" style=\"display:none;margin-right:5px; \">");
            writer.Write("         </span>");
            writer.Write(@"</td>");
            writer.Write(@"<td align=""right"">");
            writer.Write("         <span id=\"CancelAxis\" type=\"sbutton\" text=\"" + resourceMgr.GetString("com_all_cancel") + "\" style=\"display:none;\">");
            writer.Write("         </span>");
            writer.Write(@"</td></tr></table>");
            writer.Write(@"        </td>");
            writer.Write(@"      </tr>");
            writer.Write(@"<!-- EMAIL NOTIFICATION -->");
            writer.Write("   </table>");
            writer.Write("  </div>");
            writer.Write("  <div class=\"ft\"></div>");
            writer.Write(" </div>");

            // The calendar host written next sits outside this container.
            writer.Write("</div>");//pnlContainer

            writer.Write("<!-- for time picker -->");
            // Absolute positioning with z-index 2 lets content placed in this div overlay the
            // panel instead of shifting its layout.
            writer.Write("<div id=\"myCalId\" style=\"position:absolute;z-index:2;\"></div>");



            // Runs last, so the base output follows all the panel markup.
            base.Render(writer);
        }
        #endregion

        #region protected override void OnInit(EventArgs e)
        protected override void OnInit(EventArgs e)
        {
            // base.OnInit runs first here and resourceMgr is assigned last. Render comes later in
            // the page lifecycle, so this order within OnInit does not affect rendering.
            base.OnInit(e);
            // Head links take effect in the order listed, so yahoo-min.js and yahoo-dom-event.js
            // come before element-beta-min.js and calendar.js. Reordering them changes what is
            // already defined when each later script runs.
            mJsCssFiles = new LiteralControl(WebPartUtility.LinkCss("myCalendar/assets/calendar.css") +
                                             WebPartUtility.LinkJavaScript("yahoo/yahoo-min.js") +
                                             WebPartUtility.LinkJavaScript("yahoo-dom-event/yahoo-dom-event.js") +
                                             WebPartUtility.LinkJavaScript("element/element-beta-min.js") +
                                             WebPartUtility.LinkJavaScript("myCalendar/calendar.js") +
                                             WebPartUtility.LinkCss("ReportCenterMain.css") +
                                             WebPartUtility.LinkCss("usageanalytics/UsageAnalyticsMain.css") +
                                             WebPartUtility.LinkJavaScript("Widget/PopUpDetailBar.js"));
            // Adding to Page.Header needs the page's head to be a server control; otherwise Header
            // is null.
            Page.Header.Controls.Add(mJsCssFiles);
            // WebPartExportMode.All lets every property, including ones marked sensitive, be
            // written out when the part is exported.
            ExportMode = WebPartExportMode.All;
            resourceMgr = GetResourceManager();
        }
        #endregion

        #region private ResourceManager GetResourceManager()
        private ResourceManager GetResourceManager()
        {
            // Only the value 1041 selects Resource_jp; every other value, including 0, selects
            // Resource_en_us. This reads WebPartUtility.SPLanguage, not WebPartUtility.Language.
            uint language = WebPartUtility.SPLanguage;
            if(language == 1041)
            {
                return new ResourceManager(typeof (Resource_jp));
            }
            else
            {
                return new ResourceManager(typeof (Resource_en_us));
            }
        }
        #endregion
    }
}

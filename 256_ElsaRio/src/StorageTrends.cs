/*
 * Two web parts that make up a storage report page. In OnInit, each adds its stylesheet and script
 * links to the page header. In RenderContents, each writes raw HTML after the base content: a
 * hidden input carrying the part's UniqueID, plus elements whose ids the linked scripts can look
 * up. UserStorageDetail writes only an empty detail bar. UserStorageSizeAction writes two filter
 * inputs and collapsible action and settings panels, with every label taken from a ResourceManager
 * chosen by site language. That manager is set in OnInit, so OnInit must run before
 * RenderContents.
 */
using System;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;
using System.Resources;
using ElsaRio.LanguageResources;
using System.Globalization;

namespace ElsaRio
{
    public class UserStorageDetail : JalnoRia.GaldaLorWebPartBase
    {
        /// <summary>
        /// Holds the link and script tags for this part, built once in OnInit and added to the page
        /// header.
        /// </summary>
        LiteralControl mJsAndCssFiles;
        protected override void OnInit(EventArgs e)
        {
            mJsAndCssFiles = new LiteralControl(
                WebPartUtility.LinkCss("usageanalytics/UsageAnalyticsMain.css") +
                WebPartUtility.LinkJavaScript("Widget/USS_DetailTable.js") +
                WebPartUtility.LinkJavaScript("Widget/PopUpDetailBar.js")+
                WebPartUtility.LinkJavaScript("Widget/ReportCenterPage.js")
                );
            // Page.Header is null unless the page's head element runs at the server, so this line
            // needs a server-side head.
            Page.Header.Controls.Add(mJsAndCssFiles);
            base.OnInit(e);
        }

        protected override void RenderContents(HtmlTextWriter writer)
        {
            // The base content is written first, so the hidden input and the bar always follow
            // whatever the base class renders.
            base.RenderContents(writer);
            // The fixed id gives page script one known place to read this part's UniqueID. The
            // detail part and the action part use different ids, so both can appear on one page.
            writer.Write("<input type='hidden' value='" + this.UniqueID + "' id='USS_DETAIL_WEBPART_ID'>");
            // Written empty. Nothing on the server fills it, so its content depends on client
            // script finding it by this id. It is absolutely positioned 10px above the bottom of
            // its nearest positioned ancestor.
            writer.Write("<div id=\"U_S_S_DetailBar\" style=\"bottom:10px;width:100%;position:absolute;background:#FFF\"></div>");
            
        }

    }

    public class UserStorageSizeAction : JalnoRia.GaldaLorWebPartBase
    {
        LiteralControl mJsAndCssFiles;
        /// <summary>
        /// Assigned in OnInit and read by every label in RenderContents. Rendering before OnInit
        /// would dereference null.
        /// </summary>
        ResourceManager resourceMgr;
        protected override void OnInit(EventArgs e)
        {
            // Chosen once per instance, before the header links and before the base init.
            resourceMgr = this.GetResourceManager();
            // Adds the report and storage trend stylesheets plus the AUI core library and its UI
            // script. The span and dl markup below carries AUI-style type attributes for that
            // library.
            mJsAndCssFiles = new LiteralControl(
                WebPartUtility.LinkCss("ReportCenterMain.css") +
                WebPartUtility.LinkCss("infrastructure/infrastructurereports/StorageTrends.css") + 
                WebPartUtility.LinkCss("AUI/css/AUICoreBlue.css") +
                WebPartUtility.LinkJavaScript("AUI/lib/AUICore.js") +
                WebPartUtility.LinkJavaScript("AUI/lib/AUI_UI.js")
                );
            Page.Header.Controls.Add(mJsAndCssFiles);
            base.OnInit(e);
        }
        protected override void RenderContents(HtmlTextWriter writer)
        {
            base.RenderContents(writer);

            // Same pattern as the detail part, but under a different fixed id.
            writer.Write("<input type='hidden' value='" + this.UniqueID + "' id='USS_ACTION_WEBPART_ID' />");
            writer.Write("<div class=\"pnlContainer\">");
            /****start select div***/
            writer.Write("<div><div id=\"U_S_S_SelectDiv\">");
            // ResourceManager.GetString returns null for a key it does not find, and string
            // concatenation writes null as empty text. A missing key therefore leaves a blank
            // label rather than throwing. Both filter inputs are written without values; their ids
            // are what scripts use to find them.
            writer.Write("<div class=\"title_1\" style='margin-left:15px;margin-right:15px;'>"+resourceMgr.GetString("com_all_profiles")+":</span><span style='margin-right:15px;'><input id=\"U_S_S_Profile_Sel\" /></div>");
            writer.Write("<div class=\"title_1\" style='margin-left:15px;margin-right:15px;'>"+resourceMgr.GetString("com_all_userfilter")+":</span><span><input id=\"U_S_S_UserProfile_Sel\" /></div>");
            writer.Write("</div>");
            writer.Write("</div>");
            /****end of select dive***/
            writer.Write("<table><tr><td>");
            writer.Write("  <div class=\"pnlChild\" style=\"border:0px\">");
            // The header image passes the content div's id to openOrCloseAction, so this string
            // must match the id on the next line. The same pairing is repeated for USS_SettingDiv
            // and USSC_SettingDiv.
            writer.Write("      <div class=\"newActionTitle\" ><img onclick=\"openOrCloseAction('USS_ActionDiv')\" class=\"NewActionOpenImg\" src=\"" + WebPartUtility.LinkImage("NewActionOpen.png") + "\"/><span>"+resourceMgr.GetString("com_all_action")+"</span></div>");
            writer.Write("      <div class=\"newActionContent\" id=\"USS_ActionDiv\">");
            writer.Write("   <table cellpadding=\"2\" cellspacing=\"2\">");
            writer.Write("    <tr>");
            // These icon paths are fixed under /_layouts/RalmeNo/ReportCenter/Img. The header
            // icon, by contrast, is resolved through WebPartUtility.LinkImage.
            writer.Write("     <td><img src=\"/_layouts/RalmeNo/ReportCenter/Img/actions_panel_icon_export.png\" /></td>");
            // The export and print entries are plain spans with no handler attached here. Any
            // click behaviour comes from script that looks them up by spanExportToScreentShot,
            // spanExportToDataSheet or spanPrint.
            writer.Write("     <td><span  id=\"spanExportToScreentShot\" class=\"text_2\" >"+resourceMgr.GetString("com_all_export_screen")+"</span></td>");
            writer.Write("    </tr>");
            writer.Write("    <tr>");
            writer.Write("     <td><img src=\"/_layouts/RalmeNo/ReportCenter/Img/actions_panel_icon_export_datasheet.png\" /></td>");
            writer.Write("     <td><span  id=\"spanExportToDataSheet\" class=\"text_2\" >"+resourceMgr.GetString("com_all_export_data")+"</span></td>");
            writer.Write("    </tr>");
            writer.Write("    <tr>");
            writer.Write("     <td><img src=\"/_layouts/RalmeNo/ReportCenter/Img/actions_panel_icon_printer.png\" /></td>");
            writer.Write("     <td><span id=\"spanPrint\" class=\"text_2\" style=\"cursor:pointer\">"+resourceMgr.GetString("com_all_print")+"</span></td>");
            writer.Write("    </tr>");
            writer.Write("    <tr>");
            writer.Write("     <td><img src=\"/_layouts/RalmeNo/ReportCenter/Img/actions_panel_icon_chart_type.png\" /></td>");
            writer.Write("     <td><span class=\"text_2\">"+resourceMgr.GetString("com_all_display")+"</span></td>");
            writer.Write("    </tr>");
            writer.Write("    <tr>");
            writer.Write("     <td></td>");
            writer.Write("     <td>");
            writer.Write("      <table class=\"text_2\">");
            writer.Write("       <tr>");
            // These are spans carrying type, name, checked and text attributes rather than input
            // elements. Both share the name uss_radio_name. The first, which calls
            // displayByType(0), is written as checked; the second calls displayByType(1).
            writer.Write("        <td><span id='uss_display_image' name='uss_radio_name' type='radio' onclick='displayByType(0)' checked='true' text='"+resourceMgr.GetString("uss_userstorage")+"'></span></td>");
            writer.Write("       </tr>");
            writer.Write("       <tr>");
            writer.Write("        <td><span id='uss_display_content_contributors' name='uss_radio_name' type='radio' onclick='displayByType(1)' text='" + resourceMgr.GetString("uss_cc_contentContributorsStr") + "'></span></td>");
            writer.Write("       </tr>");
            writer.Write("      </table>");
            writer.Write("     </td>");
            writer.Write("    </tr>");
            writer.Write("   </table>");
            writer.Write("  </div>");
            writer.Write(" </div>");
 

            writer.Write("</td></tr><tr><td>");
            // The user storage settings panel is written visible. The content contributors panel
            // below is written with display:none, which matches the first display option being the
            // checked one.
            writer.Write("  <div class=\"pnlChild\" style=\"border:0px\"  id='user_storage_id' >");
            writer.Write("      <div class=\"newActionTitle\" ><img onclick=\"openOrCloseAction('USS_SettingDiv')\" class=\"NewActionOpenImg\" src=\"" + WebPartUtility.LinkImage("NewActionOpen.png") + "\"/><span>"+resourceMgr.GetString("com_all_settings")+"</span></div>");
            writer.Write("      <div class=\"newActionContent\" id=\"USS_SettingDiv\">");
            writer.Write("   <table cellpadding=\"2\" cellspacing=\"2\" style=\"table-layout:auto;\">");
            writer.Write("    <tr>");
            writer.Write("     <td><img src=\"/_layouts/RalmeNo/ReportCenter/Img/axis_rules.png\" /></td>");
            writer.Write("     <td>");
            writer.Write("      <table>");
            writer.Write("       <tr>");
            writer.Write("        <td class=\"text_2\" width=\"100%\">" + resourceMgr.GetString("com_all_axisrules") + "</td>");
            writer.Write("       </tr>");
            writer.Write("      </table>");
            writer.Write("     </td>");
            writer.Write("    </tr>");
            writer.Write("    <tr>");
            writer.Write("     <td></td>");
            writer.Write("     <td>");
            writer.Write("      <table class=\"text_2\">");
            writer.Write("       <tr>");
            writer.Write("        <td><span class=\"text_2\">" + resourceMgr.GetString("com_all_display") + ":</span></td>");
            writer.Write("        <td>");
            // Each axis setting is written twice: an axisHide span, hidden at first, holds the
            // editing control, and an axisDisplay span shows the current value. On load, the page
            // shows 10 per page and the first sort order.
            writer.Write("         <span class='axisHide' style='display: none'>");
            writer.Write("          <span type=\"text\" id=\"perPageText\" width='30'></span>");
            writer.Write("          <span>" + resourceMgr.GetString("com_all_perpage") + "</span>");
            writer.Write("         </span>");
            writer.Write("         <span class='axisDisplay'>");
            writer.Write("          <span id=\"perPageNum\" style=\"margin-right: 5px\"> 10</span>");
            writer.Write("          <span>" +resourceMgr.GetString("com_all_perpage") + "</span>");
            writer.Write("         </span>");
            writer.Write("        </td>");
            writer.Write("       </tr>");
            writer.Write("       <tr>");
            writer.Write("        <td><span class=\"text_2\">"+resourceMgr.GetString("uss_sort_by")+":</span></td>");
            writer.Write("        <td>");
            writer.Write("         <span class='axisHide' style='display: none'>");
            writer.Write("          <span id='selOrder' type='select'  width='155px'>");
            writer.Write("          <dl id=\"selOrder_list\" class=\"AUISelectList\">");
            // The dd values 0 to 3 are the sort codes, and value 0 is marked selected. Its label
            // is also the initial text of the order span below, so changing the default means
            // editing both places. Resource strings go into title attributes without encoding, so
            // they must not contain a single quote.
            writer.Write("           <dd title='"+resourceMgr.GetString("uss_sort_namea")+"' value=\"0\" selected>"+resourceMgr.GetString("uss_sort_namea")+"</dd>");
            writer.Write("           <dd title='"+resourceMgr.GetString("uss_sort_named")+"' value=\"1\">"+resourceMgr.GetString("uss_sort_named")+"</dd>");
            writer.Write("           <dd title='" + resourceMgr.GetString("uss_sort_mau") + "' value=\"2\">" + resourceMgr.GetString("uss_sort_mau") + "</dd>");
            writer.Write("           <dd title='" + resourceMgr.GetString("uss_sort_lau") + "' value=\"3\">" + resourceMgr.GetString("uss_sort_lau") + "</dd>");
            
            writer.Write("          </dl>");
            writer.Write("          </span>");
            writer.Write("         </span>");
            writer.Write("         <span class='axisDisplay'>");
            writer.Write("          <span id=\"order\" style='margin-right: 5px'>"+resourceMgr.GetString("uss_sort_namea")+"</span>");
            writer.Write("         </span>");
            writer.Write("        </td>");
            writer.Write("       </tr>");
            writer.Write("      </table>");
            writer.Write("     </td>");
            writer.Write("    </tr>");
            writer.Write("    <tr>");
            writer.Write("     <td >");
            writer.Write("     </td>");
            writer.Write("     <td>");
            writer.Write(" <table align=\"right\"><tr>");
            writer.Write("  <td style='padding-left:50px' align=\"right\" width=\"280px\">");
            // Only editAxis is visible at first. OkAxis and CancelAxis are written with
            // display:none.
            writer.Write("   <span id=\"editAxis\" type=\"sbutton\" text=\"" + resourceMgr.GetString("com_all_edit") + "\"></span>");
            writer.Write("   <table ><tr><td align=\"right\">");
            writer.Write("    <span id=\"OkAxis\" type=\"sbutton\" style=\"display:none\" text=\"" + resourceMgr.GetString("com_all_ok") + "\"></span>");
            writer.Write("   </td>");
            writer.Write("   <td align=\"right\">");
            writer.Write("    <span id=\"CancelAxis\" type=\"sbutton\" style=\"display:none\" text=\"" + resourceMgr.GetString("com_all_cancel") + "\"></span>");
            writer.Write("   </td></tr></table>");
            writer.Write("  </td>");
            writer.Write(" </tr></table>");
            writer.Write("     </td>");
            writer.Write("    </tr>");
            writer.Write("   </table>");
            writer.Write("  </div>");
            writer.Write(" </div>");
            /*****start of user content contributors setting div******/
            writer.Write("  <div class=\"pnlChild\" style=\"display:none;border:0px\"  id='content_contributors_id' >");
            writer.Write("      <div class=\"newActionTitle\" ><img onclick=\"openOrCloseAction('USSC_SettingDiv')\" class=\"NewActionOpenImg\" src=\"" + WebPartUtility.LinkImage("NewActionOpen.png") + "\"/><span>"+resourceMgr.GetString("com_all_settings")+"</span></div>");
           
            // This id must match the openOrCloseAction argument in the header line above.
            writer.Write("      <div class=\"newActionContent\" id=\"USSC_SettingDiv\">");
            writer.Write("   <table cellpadding=\"2\" cellspacing=\"2\" style=\"table-layout:auto;\">");
            writer.Write("    <tr>");
            writer.Write("     <td><img src=\"/_layouts/RalmeNo/ReportCenter/Img/actions_panel_icon_clock.png\" /></td>");
            writer.Write("     <td>");
            writer.Write("      <table>");
            writer.Write("       <tr>");
            writer.Write("        <td class=\"text_2\" width=\"100%\">"+resourceMgr.GetString("com_all_timewindow")+"</td>");
            writer.Write("       </tr>");
            writer.Write("      </table>");
            writer.Write("     </td>");
            writer.Write("    </tr>");

            writer.Write("      <tr>");
            writer.Write("        <td></td>");
            writer.Write("        <td style=\"padding-left:0px;\">");
           
            writer.Write("          <table class=\"text_2\" cellspacing=\"0\" cellpadding=\"0\">");
            writer.Write("             <tr>");
            // The from and to rows share one layout. A fromSpan or toSpan holds the shown value,
            // and a hidden fromEdit or toEdit holds a read-only text box plus a calendar image.
            // The myCalId div written at the end of RenderContents is an absolutely positioned
            // element with that id, which the calendar images may use.
            writer.Write("           <td width=\"*\" style=\"white-space:nowrap;padding-right:2px;padding-left:8px;\" align=\"left\">"+resourceMgr.GetString("CommonFormString")+":</td>");
            writer.Write("        <td width=\"150\" >");
            writer.Write("           <span id=\"fromSpan\"></span>");
            writer.Write("           <span id=\"fromEdit\" style=\"display:none;\" >");
            writer.Write("             <span type=\"text\" id=\"fromTxt\" readonly=\"true\" width='120' ></span>");
            writer.Write("             <img id=\"fromImg\" src=\"/_layouts/RalmeNo/ReportCenter/Img/cal.gif\" style='border:1px solid black;' onlyPath=\"true\" align=\"middle\"  title=\"" + resourceMgr.GetString("com_all_showcalendar") + "\"/>");
            writer.Write("           </span>");
            writer.Write("        </td>");
            writer.Write("      </tr>");
            writer.Write("      <tr>");
            writer.Write("        <td width=\"*\" style=\"white-space:nowrap;padding-right:2px;padding-left:8px;\" align=\"left\">"+resourceMgr.GetString("com_all_to")+":</td>");
            
            writer.Write("         <td>");
            writer.Write("           <span id=\"toSpan\"></span>");
            writer.Write("           <span id=\"toEdit\" style=\"display:none;\">");
            writer.Write("               <span type=\"text\" id=\"toTxt\" readonly=\"true\" width='120'></span>");
            writer.Write("               <img id=\"toImg\" src =\"/_layouts/RalmeNo/ReportCenter/Img/cal.gif\" style='border:1px solid black;' onlyPath=\"true\" align=\"middle\"  title=\"" + resourceMgr.GetString("com_all_showcalendar") + "\"/>");
            writer.Write("           </span>");
            writer.Write("         </td>");
            writer.Write("      </tr>");
            writer.Write("          </table>");
            writer.Write("        </td>");
            writer.Write("     </tr>");

            writer.Write("    <tr>");
            writer.Write("     <td><img src=\"/_layouts/RalmeNo/ReportCenter/Img/topHits.png\" /></td>");
            writer.Write("     <td>");
            writer.Write("      <table>");
            writer.Write("       <tr>");
            writer.Write("        <td class=\"text_2\" width=\"100%\">" + resourceMgr.GetString("uss_cc_advancedSettingsStr") + "</td>");
            writer.Write("       </tr>");
            writer.Write("      </table>");
            writer.Write("     </td>");
            writer.Write("    </tr>");

            writer.Write("    <tr style=\"font-size:10px\">");

            writer.Write("             <td></td>");
            writer.Write("       \t    <td colspan=\"2\">");
            writer.Write("\t\t\t\t<table cellspacing=\"0\" cellpadding=\"0\">");
            writer.Write("\t\t\t\t\t\t<tr>");
            writer.Write("\t\t\t\t\t\t\t<td>");
            writer.Write("\t\t\t\t\t\t\t\t<span id=\"libraryDisplay\" >");
            // The library, list and board rows all follow one pattern. A display span shows the
            // count, and a hidden _real span holds a checked checkbox and a text box. The 10 in
            // the display span and the 10 in the edit box are written separately, so changing the
            // default count means changing both in each of the three rows.
            writer.Write("\t\t\t\t\t\t\t\t\t" + resourceMgr.GetString("uss_cc_topStr") + " <span id=\"libraryDisplay_value\">10</span> " + resourceMgr.GetString("uss_cc_usersLibraryStr") + " ");
            writer.Write("\t\t\t\t\t\t\t\t</span>");
            writer.Write("\t\t\t\t\t\t\t\t<span id=\"libraryDisplay_real\" style=\"display:none\" >");
            writer.Write("\t\t\t\t\t\t\t\t\t<span type=\"checkbox\" id=\"chkLibraryShow\" checked=\"true\"></span>");
            writer.Write("\t\t\t\t\t\t\t\t\t<span>" + resourceMgr.GetString("uss_cc_topStr") + "</span>");
            writer.Write("\t\t\t\t\t\t\t\t\t&nbsp;<span type=\"text\" id=\"topLibraryEdit\" text=\"10\" width='30' ></span>");
            writer.Write("\t\t\t\t\t\t\t\t\t<span>" + resourceMgr.GetString("uss_cc_usersLibraryStr") + "</span>");
            writer.Write("\t\t\t\t\t\t\t\t</span>");
            writer.Write("\t\t\t\t\t\t</td>");
            writer.Write("\t\t\t\t\t</tr>");
            writer.Write("\t\t\t\t\t\t<tr>");
            writer.Write("\t\t\t\t\t\t\t<td>");
            writer.Write("\t\t\t\t\t\t\t\t<span id=\"listDisplay\">");
            writer.Write("\t\t\t\t\t\t\t\t\t" + resourceMgr.GetString("uss_cc_topStr") + " <span id=\"listDisplay_value\">10</span> " + resourceMgr.GetString("uss_cc_usersListStr") + " ");
            writer.Write("\t\t\t\t\t\t\t\t</span>");
            writer.Write("\t\t\t\t\t\t\t\t<span id=\"listDisplay_real\" style=\"display:none\" >");
            writer.Write("\t\t\t\t\t\t\t\t\t<span type=\"checkbox\" id=\"chkListShow\" checked=\"true\" ></span>");
            writer.Write("\t\t\t\t\t\t\t\t\t<span>" + resourceMgr.GetString("uss_cc_topStr") + "</span>");
            writer.Write("\t\t\t\t\t\t\t\t\t&nbsp;<span type=\"text\" id=\"topListEdit\" text=\"10\" width='30' ></span>");
            writer.Write("\t\t\t\t\t\t\t\t\t<span>" + resourceMgr.GetString("uss_cc_usersListStr") + "</span>");
            writer.Write("\t\t\t\t\t\t\t\t</span>");
            writer.Write("\t\t\t\t\t\t\t</td>");
            writer.Write("\t\t\t\t\t\t</tr>");
            writer.Write("\t\t\t\t\t\t<tr>");
            writer.Write("\t\t\t\t\t\t\t<td>");
            writer.Write("\t\t\t\t\t\t\t\t<span id=\"boardsDisplay\">");
            writer.Write("\t\t\t\t\t\t\t\t\t" + resourceMgr.GetString("uss_cc_topStr") + " <span id=\"boardsDisplay_value\">10</span> " + resourceMgr.GetString("uss_cc_usersBoardStr") + " ");
            writer.Write("\t\t\t\t\t\t\t\t</span>");
            writer.Write("\t\t\t\t\t\t\t\t<span id=\"boardsDisplay_real\" style=\"display:none\" >");
            writer.Write("\t\t\t\t\t\t\t\t\t<span type=\"checkbox\" id=\"chkBoardsShow\" checked=\"true\" ></span>");
            writer.Write("\t\t\t\t\t\t\t\t\t<span>" + resourceMgr.GetString("uss_cc_topStr") + "</span>");
            writer.Write("\t\t\t\t\t\t\t\t\t&nbsp;<span type=\"text\" id=\"topBoardsEdit\" text=\"10\" width='30'></span>");
            writer.Write("\t\t\t\t\t\t\t\t\t<span>" + resourceMgr.GetString("uss_cc_usersBoardStr") + "</span>");
            writer.Write("\t\t\t\t\t\t\t\t</span>");
            writer.Write("\t\t\t\t\t\t\t</td>");
            writer.Write("\t\t\t\t\t\t</tr>");
            writer.Write("\t\t\t\t\t</table>");
            writer.Write("       \t    </td>");
            writer.Write("       \t</tr>");
            // Unlike OkAxis and CancelAxis, OkContributors and CancelContributors are written
            // without display:none.
            writer.Write("    <tr>");
            writer.Write("       <table align=\"right\"><tr>");
            writer.Write("         <td style='padding-left:38px' align=\"right\" width=\"280px\">");
            writer.Write("          <span id=\"editContributors\" type='sbutton' text='" + resourceMgr.GetString("com_all_edit") + "'></span>");
            writer.Write("          <table ><tr><td align=\"right\">");
            writer.Write("           <span id=\"OkContributors\" type='sbutton' text='" + resourceMgr.GetString("com_all_ok") + "'></span>");
            writer.Write("          </td>");
            writer.Write("          <td align=\"right\">");
            writer.Write("           <span id=\"CancelContributors\" type='sbutton' text='" + resourceMgr.GetString("com_all_cancel") + "'></span>");
            writer.Write("          </td></tr></table>");
            writer.Write("         </td>");
            writer.Write("        </tr></table>");
            writer.Write("    </tr>");

            writer.Write("   </table>");
            writer.Write("  </div>");
            writer.Write(" </div>");

            // Closes the second row of the outer table, which holds both settings panels.
            writer.Write("</td></tr>");
            writer.Write("</table>");
            /********end of user content contributors setting***********/
            writer.Write("</div>");

            // Two empty divs with class ft follow the panel container.
            writer.Write("<div class=\"ft\"></div>");
            writer.Write("<div class=\"ft\"></div>");
            // Absolutely positioned with z-index 50, so whatever fills it is stacked above content
            // in the same stacking context that has a lower z-index.
            writer.Write("<div id=\"myCalId\" style=\"position:absolute;z-index:50\"></div><!-- For Calendar -->");
        }
        /// <summary>
        /// Builds a new ResourceManager from the language-specific resource type each time it is
        /// called; OnInit calls it once per instance.
        /// </summary>
        private ResourceManager GetResourceManager()
        {
            uint language = WebPartUtility.SPLanguage;

            // Only the value 1041 selects Resource_jp. Every other value, including 0, falls
            // through to Resource_en_us.
            if (language == 1041)
            {
                return new ResourceManager( typeof( Resource_jp) );
            }

            return new ResourceManager( typeof( Resource_en_us ) );
        }
    }
}

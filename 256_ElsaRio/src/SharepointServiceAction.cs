/*
 * Renders a SharePoint services actions web part as hand-written HTML: a farm selector input on
 * the left and a collapsible actions box offering screenshot export, data export and print. OnInit
 * builds the resource manager and adds two stylesheet links to the page header. RenderContents
 * later reads every label through that manager, so it relies on OnInit having run first. The web
 * part's UniqueID goes into a hidden input so client script can identify this instance.
 */
using System;
using System.Text;
using System.Web.UI;
using System.Web.UI.WebControls.WebParts;
using Microsoft.SharePoint.WebPartPages;
using System.Resources;
using System.Web.UI.WebControls;
using Microsoft.SharePoint;
using ElsaRio;


namespace ElsaRio
{
    public class SharepointServiceAction : Microsoft.SharePoint.WebPartPages.WebPart
    {
        /// <summary>
        /// Set in OnInit and read in RenderContents; it stays null until OnInit runs.
        /// </summary>
        private System.Resources.ResourceManager resourceMgr;
        private System.Web.UI.LiteralControl mJsAndCssFiles = null;
        protected override void OnInit(EventArgs e)
        {
            base.OnInit(e);
            #region JsAndCss
            resourceMgr = GetResourceManager();
            mJsAndCssFiles = new LiteralControl(
            
                "<link rel='stylesheet' type='text/css' href='/_layouts/RalmeNo/ReportCenter/ReportCenterMain.css' />"

                   + "<link rel='stylesheet' type='text/css' href='/_layouts/RalmeNo/ReportCenter/infrastructure/realtimemonitor/SharePointServices.css' />"
               );
            // Adding to the header requires a server-side head element, since Page.Header is
            // otherwise null.
            this.Page.Header.Controls.Add(mJsAndCssFiles);
            #endregion
        }
        #region Resource

        private System.Resources.ResourceManager GetResourceManager()
        {
            uint splanguage = WebPartUtility.SPLanguage;
            // Only the value 1041 selects Resource_jp; every other value, including 0, falls back
            // to Resource_en_us.
            if (splanguage == 1041)
            {
                return new System.Resources.ResourceManager(typeof(ElsaRio.LanguageResources.Resource_jp));
            }
            else
            {
                return new System.Resources.ResourceManager(typeof(ElsaRio.LanguageResources.Resource_en_us));
            }
        }
        #endregion Resource
        protected override void RenderContents(HtmlTextWriter writer)
        {
            base.RenderContents(writer);
         
            #region Left panel

            writer.Write("<div class=\"leftdiv\">");

            writer.Write(" <div class=\"selectdiv\"><nobr>");
            writer.Write("  <span class=\"title_1\">");
            // GetString returns null for a key the resource set lacks, and concatenating null
            // yields an empty string, so a missing sps_farms key renders just ":".
            writer.Write(resourceMgr.GetString("sps_farms") + ":");
            writer.Write("   <input id='sps_multi_farm_select'>");
            writer.Write("  </span>");
            writer.Write(" </nobr></div>");
           
            writer.Write("</div>");

            #endregion
            #region Bottom panel
            // Hidden input that exposes the server-side UniqueID to client script under the fixed
            // id SPS_ACTION_WEBPART_ID.
            writer.Write("<input type='hidden' value=\"" + this.UniqueID + "\" id='SPS_ACTION_WEBPART_ID' />");
            writer.Write("<div class=\"pnlContainer\">");
            writer.Write("  <div class=\"pnlChild\" style=\"width:300px;float:right;border:0px;\">");
            // The string passed to openOrCloseAction is the same id given to the content div
            // written next; keep the two in step when renaming either.
            writer.Write("      <div class=\"newActionTitle\"><img" +
                " onclick=\"openOrCloseAction('SPActionDiv')\"" +
                " class=\"NewActionOpenImg\" src=\"/_layouts/RalmeNo/ReportCenter/Img/NewActionOpen.png\"/>" +
                "<span>" + resourceMgr.GetString("com_all_action") + "</span></div>");
            writer.Write("      <div class=\"newActionContent\" id=\"SPActionDiv\">");
            writer.Write("          <table cellpadding=\"0\" cellspacing=\"0\">");
            writer.Write("              <tr>");
            writer.Write("                  <td><img style='margin:5px;' src=\"/_layouts/ralmeno/reportcenter/img/NewExportScreen.png\" /></td>");
            // The span ids sps_export_screenshot, sps_export_datasheet and sps_print_span carry no
            // handlers in this markup, so client script must bind to them by id.
            writer.Write("                  <td><span class='text_2' id='sps_export_screenshot'>" + resourceMgr.GetString("com_all_export_screen") + "</span></td>");
            writer.Write("              </tr>");
            writer.Write("              <tr>");
            writer.Write("                  <td><img style='margin:5px;' src=\"/_layouts/ralmeno/reportcenter/img/NewExportDataSheet.png\" /></td>");
            writer.Write("                  <td><span class='text_2' id='sps_export_datasheet'>" + resourceMgr.GetString("com_all_export_data") + "</span></td>");
            writer.Write("              </tr>");
            writer.Write("              <tr>");
            writer.Write("                  <td><img style='margin:5px;' src=\"/_layouts/ralmeno/reportcenter/img/NewPrint.png\" />");
            writer.Write("                  <td><span class='text_2' id='sps_print_span' >" + resourceMgr.GetString("com_all_print") + "</span></td>");
            writer.Write("              </tr>");
            writer.Write("          </table>");
            writer.Write("      </div>");
            writer.Write("  <div class=\"ft\"></div>");
            writer.Write("  </div>");
           
            writer.Write("</div>");
            #endregion
        }
    }
}

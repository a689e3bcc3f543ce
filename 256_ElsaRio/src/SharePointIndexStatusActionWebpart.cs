/*
 * Writes the static HTML shell for a SharePoint index status actions panel. It contains a
 * localized farm heading with an input box, two empty spans for farm and index-service selectors,
 * and empty actions and settings panels floated to the right. No data is rendered on the server;
 * the markup only supplies element ids and labels. CreateChildControls adds script and stylesheet
 * links to the page header, and those scripts work in the browser through the ids written here.
 */
using System;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Runtime.InteropServices;
using System.Web.Services;
using Microsoft.SharePoint.WebControls;
using System.Web.UI.HtmlControls;
using ElsaRio;
using JalnoRia;
using Microsoft.SharePoint.Administration;
using Microsoft.SharePoint;
using ElsaRio.LanguageResources;

namespace ElsaRio
{
    [Guid("07a5c952-9f4e-44bb-884a-52cbaf16d967")]
    public class SharePointIndexStatusActionWebpart : GaldaLorWebPartBase
    {
        /// <summary>
        /// Resolved in the field initializer, so each instance looks up its localized strings once,
        /// using whatever WebPartUtility.Language returns at construction.
        /// </summary>
        private readonly Resource m_Resource = I18NHelper.GetLocalizedResource(WebPartUtility.Language);

        public SharePointIndexStatusActionWebpart()
        {
            // Export mode All allows every property, including ones marked sensitive, to be
            // written out when the web part is exported.
            this.ExportMode = System.Web.UI.WebControls.WebParts.WebPartExportMode.All;
        }

        protected override void Render(System.Web.UI.HtmlTextWriter writer)
        {
            writer.Write("<div class=\"pnlContainer\">");

            writer.Write("<div id='load_sharepoint_Farm' ><div class=\"title_1\">"
                + "&nbsp&nbsp"+m_Resource.SPIndexWebpartFarmString
                + "</div>");
            // The id sharepointindexfarmselect is the only link between this input and client
            // script; renaming it here breaks that link.
            writer.Write("<div><input id='sharepointindexfarmselect' style=\"width:240px\"/></div>");
            writer.Write("</div>");
           
            writer.Write("<table><tr><td><span id=\"multi_fram_select\"></span></td><td><span id=\"multi_index_service_select\"></span></td></tr></table>");
            writer.Write("    <div class=\"pnlChild\" id=\"pnlActions\" style=\"width:300px;float:right;border:0px\">");
            writer.Write("    </div>");
            writer.Write("    <div class=\"pnlChild\" id=\"pnlSettings\" style=\"width:300px;float:right;border:0px\">");
            writer.Write("    </div>");
            writer.Write("</div>");
            // Base rendering runs after the custom markup, so anything the base class writes
            // follows the container in the output.
            base.Render(writer);
        }
       
        protected override void CreateChildControls()
        {
            LiteralControl cssLink = new LiteralControl(
                WebPartUtility.LinkJavaScript("infrastructure/realtimemonitor/SharePointIndexStatus/SharePointIndexStatusAction.js")
                + WebPartUtility.LinkJavaScript("infrastructure/Map.js")
                    + WebPartUtility.LinkJavaScript("ReportCenterCommon.js")
                    + WebPartUtility.LinkCss("ReportCenterMain.css")
                    + WebPartUtility.LinkCss("AUI/css/AUICoreBlue.css")
                    + WebPartUtility.LinkJavaScript("AUI/lib/AUICore.js")
                    + WebPartUtility.LinkJavaScript("AUI/lib/AUI_UI.js")
                + WebPartUtility.LinkCss("infrastructure/realtimemonitor/SharePointIndexStatus/SharePointIndexStatus.css")
                + WebPartUtility.LinkCss("infrastructure/realtimemonitor/SharePointIndexStatus/RealTimeMonitorActions.css"));
           
            // Page.Header is non-null only when the page's head element runs at the server;
            // otherwise this line throws.
            this.Page.Header.Controls.Add(cssLink);
            
            base.CreateChildControls();

        }

        
    }
}

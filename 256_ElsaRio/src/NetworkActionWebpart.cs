/*
 * Renders a network-actions web part as fixed markup. The markup holds a localized title, an input
 * with id sharepointindexfarmselect, and two empty 300-pixel panels, pnlActions and pnlSettings.
 * CreateChildControls adds the stylesheets and scripts to the page header.
 */
using System;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using Microsoft.SharePoint;
using System.Web.UI.WebControls.WebParts;
using System.Resources;
using System.Runtime.InteropServices;
using ElsaRio;
using JalnoRia;

namespace ElsaRio
{
    [Guid("90a03147-5670-40d7-86cf-b6e172d8af89")]
    public class NetworkActionWebpart : GaldaLorWebPartBase
    {
        /// <summary>
        /// Static and readonly, so the localized resource is resolved once per application domain
        /// when the type initializes. It uses WebPartUtility.Language as it is at that moment, and
        /// later language changes do not reach it.
        /// </summary>
        private static readonly Resource m_Resource = I18NHelper.GetLocalizedResource(WebPartUtility.Language) ;        
        public NetworkActionWebpart()
        {
            ExportMode = WebPartExportMode.All;
        }
      
        /// <summary>
        /// The panels are written empty on the server; the base Render output follows this markup.
        /// </summary>
        protected override void Render(HtmlTextWriter writer)
        {
            writer.Write("<div class=\"pnlContainer\">");
            writer.Write("<div class=\"server_select\" style=\"height:30px\">");
            writer.Write("  <label class=\"title_1\">");
            writer.Write(m_Resource.NetworkTitleString);
            writer.Write("  </label>");
            writer.Write("<input id='sharepointindexfarmselect' />");
            writer.Write("</div>");
            writer.Write("    <div class=\"pnlChild\" id=\"pnlActions\" style=\"width:300px;float:right;border:0px\">");
            writer.Write("    </div>");
            writer.Write("    <div class=\"pnlChild\" id=\"pnlSettings\" style=\"width:300px;float:right;border:0px\">");
            writer.Write("    </div>");
            writer.Write("</div>");

            base.Render(writer);
        }

        /// <summary>
        /// Base child creation runs first. The tags are then added to the header in the
        /// concatenated order, with the yahoo scripts before calendar.js and NetworkAction.js last.
        /// </summary>
        protected override void CreateChildControls()
        {
            base.CreateChildControls();
            LiteralControl _litJs = new LiteralControl(WebPartUtility.LinkCss("ReportCenterMain.css")
                                                    + WebPartUtility.LinkCss("myCalendar/assets/calendar.css")
                                                    + WebPartUtility.LinkJavaScript("yahoo/yahoo-min.js")
                                                    + WebPartUtility.LinkJavaScript("yahoo-dom-event/yahoo-dom-event.js")
                                                    + WebPartUtility.LinkJavaScript("element/element-beta-min.js")
                                                    + WebPartUtility.LinkJavaScript("myCalendar/calendar.js")
                                                    + WebPartUtility.LinkCss("AUI/css/AUICoreBlue.css")
                                                    + WebPartUtility.LinkJavaScript("AUI/lib/AUICore.js")
                                                    + WebPartUtility.LinkJavaScript("AUI/lib/AUI_UI.js")
                                                    + WebPartUtility.LinkJavaScript("infrastructure/realtimemonitor/Network/NetworkAction.js"));
            // This throws if Page.Header is null, which happens when the head element is not
            // runat="server".
            Page.Header.Controls.Add(_litJs);
        }

    }
}

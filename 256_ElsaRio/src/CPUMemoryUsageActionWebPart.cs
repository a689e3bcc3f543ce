/*
 * Renders a localized title beside an empty input with id cmu_active_agents, then two empty panels
 * with ids pnlActions and pnlSettings. It also links the AUI styles and scripts and
 * CPUMemoryUsage_Actions.js into the page head. OnInit chooses the resource manager first, because
 * RenderContents reads it for the title text.
 */
using System;
using System.Resources;
using System.Web.Services;
using System.Web.UI;
using System.Web.UI.WebControls.WebParts;
using JalnoRia;
using Microsoft.SharePoint;
using ElsaRio.LanguageResources;

namespace ElsaRio
{
    public class CPUMemoryUsageActionWebPart : GaldaLorWebPartBase
    {
        #region Variables
        /// <summary>
        /// Set in OnInit, which ASP.NET runs before RenderContents. Rendering reads it without a
        /// null check.
        /// </summary>
        ResourceManager resourceMgr;
        LiteralControl mJsCssFiles;
        #endregion

        #region protected override void RenderContents(HtmlTextWriter writer)
        protected override void RenderContents(HtmlTextWriter writer)
        {
            // The base content is written first, so this markup comes after it.
            base.RenderContents(writer);
            writer.Write(@"<div class=""pnlContainer"">");
            writer.Write("<div class=\"server_select\">");
            writer.Write("  <span class=\"title_1\">" + resourceMgr.GetString("cmu_result_data") + ":</span>");
            writer.Write("  <input id='cmu_active_agents' />");
            writer.Write("</div>");
            writer.Write("    <div class=\"pnlChild\" id=\"pnlActions\" style=\"width:300px;float:right;border:0px\">");
            writer.Write("    </div>");
            writer.Write("    <div class=\"pnlChild\" id=\"pnlSettings\" style=\"width:300px;float:right;border:0px\">");
            writer.Write("    </div>");
            writer.Write("</div>");
        }
        #endregion

        #region protected override void CreateChildControls()
        protected override void CreateChildControls()
        {
            base.CreateChildControls();
            mJsCssFiles = new LiteralControl(WebPartUtility.LinkCss("ReportCenterMain.css")+
                WebPartUtility.LinkCss("AUI/css/AUICoreBlue.css")+
                WebPartUtility.LinkJavaScript("AUI/lib/AUICore.js") +
                WebPartUtility.LinkJavaScript("AUI/lib/AUI_UI.js")+
                WebPartUtility.LinkJavaScript("infrastructure/realtimemonitor/CPUMemoryUsage_Actions.js"));
            // Page.Header is null unless the page's head is a server control, so this line needs
            // one.
            Page.Header.Controls.Add(mJsCssFiles);
        }
        #endregion

        #region protected override void OnInit(EventArgs e)
        protected override void OnInit(EventArgs e)
        {
            // Assigned before base.OnInit, so it is ready for every later lifecycle step.
            resourceMgr = GetResourceManager();
            base.OnInit(e);
        }
        #endregion

        #region private ResourceManager GetResourceManager()
        private ResourceManager GetResourceManager()
        {
            // Only Language.JP selects Resource_jp. Language.EN_US and every other value fall back
            // to Resource_en_us.
            switch(WebPartUtility.Language)
            {
                case Language.EN_US:
                    return new ResourceManager(typeof(Resource_en_us));
                case Language.JP:
                    return new ResourceManager(typeof(Resource_jp));
                default:
                    return new ResourceManager(typeof(Resource_en_us));
            }
        }
        #endregion
    }
}

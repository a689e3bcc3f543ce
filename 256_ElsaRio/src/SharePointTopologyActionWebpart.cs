/*
 * Renders a localized farm label from spt_farm beside an empty input with id
 * sharepointindexfarmselect, then an empty panel with id pnlActions. It links calendar, yahoo and
 * AUI styles and scripts and SharePointTopologyAction.js into the page head. The constructor
 * enables full export, and OnInit picks the resource manager before Render needs it. Render writes
 * its markup ahead of the base output.
 */
using System;
using System.Resources;
using System.Runtime.InteropServices;
using System.Web.Services;
using System.Web.UI;
using System.Web.UI.WebControls.WebParts;
using JalnoRia;
using Microsoft.SharePoint;
using ElsaRio.LanguageResources;
using Language = ElsaRio.LanguageResources.Language;

namespace ElsaRio
{
    /// <summary>
    /// Fixes the value of Type.GUID for this class so it stays the same across builds.
    /// </summary>
    [Guid("90a03147-5670-40d7-86cf-b6e172d8af89")]
    public class SharePointTopologyActionWebpart : GaldaLorWebPartBase
    {
        #region Varibles
        ResourceManager resourceMgr;
        #endregion

        #region Constructor
        /// <summary>
        /// Set in the constructor, so the export mode is in place as soon as the part exists,
        /// before any lifecycle event runs.
        /// </summary>
        public SharePointTopologyActionWebpart()
        {
            ExportMode = WebPartExportMode.All;
        }
        #endregion

        #region protected override void OnInit(EventArgs e)
        protected override void OnInit(EventArgs e)
        {
            // Assigned before base.OnInit; Render reads it for the farm label without a null
            // check.
            resourceMgr = GetResourceManager();
            base.OnInit(e);
        }
        #endregion

        #region private ResourceManager GetResourceManager()
        private ResourceManager GetResourceManager()
        {
            // Only Language.JP selects Resource_jp. Language.EN_US and every other value fall back
            // to Resource_en_us.
            switch (WebPartUtility.Language)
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

        #region protected override void Render(HtmlTextWriter writer)
        protected override void Render(HtmlTextWriter writer)
        {

            #region Output Actions Panel

            // The panel markup is written before base.Render, so the base output follows it.
            writer.Write(@"<div class=""pnlContainer"">");
            writer.Write(@"<div class=""server_select"" class=""topology_layout"">");

	writer.Write(@"  <label class=""title_1"">" + resourceMgr.GetString("spt_farm") + "</label>");

            // The farm input is written empty, with only an id.
            writer.Write("<input id='sharepointindexfarmselect' />");
            writer.Write(@"</div>");
            writer.Write(@"    <div class=""pnlChild"" id=""pnlActions"" style=""width:300px;float:right;border:0px"">");
            writer.Write(@"    </div>");
            writer.Write(@"</div>");

            #endregion


            base.Render(writer);
        }
        #endregion

        #region protected override void CreateChildControls()
        protected override void CreateChildControls()
        {
            base.CreateChildControls();
            // The link control is a local variable and is not stored on the part. Head links take
            // effect in the listed order, so SharePointTopologyAction.js loads before the AUI
            // styles and scripts listed after it.
            LiteralControl mJsCssFiles =
                new LiteralControl(WebPartUtility.LinkCss("ReportCenterMain.css")+
                                   WebPartUtility.LinkCss("myCalendar/assets/calendar.css")+
                                   WebPartUtility.LinkJavaScript("yahoo/yahoo-min.js") +
                                   WebPartUtility.LinkJavaScript("yahoo-dom-event/yahoo-dom-event.js") +
                                   WebPartUtility.LinkJavaScript("element/element-beta-min.js") +
                                   WebPartUtility.LinkJavaScript("myCalendar/calendar.js")+
                                   WebPartUtility.LinkJavaScript("infrastructure/realtimemonitor/SharePointTopology/SharePointTopologyAction.js") +
                                   WebPartUtility.LinkCss("AUI/css/AUICoreBlue.css") +
                                   WebPartUtility.LinkJavaScript("AUI/lib/AUICore.js") +
                                   WebPartUtility.LinkJavaScript("AUI/lib/AUI_UI.js") 
                                   );
            // Needs a server-side page head; Page.Header is null otherwise.
            Page.Header.Controls.Add(mJsCssFiles);
        }
        #endregion

    }
}

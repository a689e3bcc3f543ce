/*
 * Renders a user detail panel for a web part and loads the scripts it needs. OnInit runs first in
 * the page lifecycle: it enables full export and adds script links to the page header.
 * RenderContents then writes a bar container, a hidden field with this web part's UniqueID, and a
 * hidden block of labelled rows. The value cells in that block are written empty and carry only
 * fixed ids.
 */
using System;
using System.Web.UI;
using System.Web.UI.WebControls.WebParts;
using JalnoRia;
using System.Runtime.InteropServices;

namespace ElsaRio
{
    [Guid("b8a42906-3c9e-48ef-9a17-7b7ec4b99141")]
    public class MostActiveDetailWebpart : GaldaLorWebPartBase
    {
        /// <summary>
        /// Holds the script-link markup built in OnInit, kept as one literal control so it can be
        /// added to the page header as a single control.
        /// </summary>
        private LiteralControl mJsAndCssFiles;
        // Language resourse
        private Resource m_Resource = I18NHelper.GetLocalizedResource(WebPartUtility.Language);

        protected override void OnInit(EventArgs e)
        {
            base.OnInit(e);
            // WebPartExportMode.All lets every exportable property be exported, including those
            // marked as sensitive, not only the non-sensitive ones.
            ExportMode = WebPartExportMode.All;
            mJsAndCssFiles = new LiteralControl(WebPartUtility.LinkJavaScript("Widget/ReportCenterTable.js") + WebPartUtility.LinkJavaScript("Widget/PopUpDetailBar.js") + WebPartUtility.LinkJavaScript("Widget/ReportCenterPage.js"));
            // This needs a head element with runat="server", because Page.Header is null without
            // one and this Add call would then throw.
            Page.Header.Controls.Add(mJsAndCssFiles);
        }

        protected override void RenderContents(HtmlTextWriter writer)
        {
            writer.Write("<div id=\"MAU_DetailBar\" style=\"bottom:10px;width:100%;position:absolute;background:#FFF\"></div>");
            // The UniqueID lets client-side code find this web part's server id through the fixed
            // element id MAU_DETAIL_WEBPART_ID.
            writer.Write("<input type='hidden' id='MAU_DETAIL_WEBPART_ID' value=\"" + UniqueID + "\" />");
            writer.Write("<div id='userDetail' style=\"display: none; padding-left: 10px\">");
            writer.Write(" <div style=\"font-size:14px;font-family:Arial;font-weight:600; margin-top: 3px;\">");
            writer.Write(m_Resource.MostActiveDetailReportReviewName);
            writer.Write(" </div>");
            writer.Write(" <div><hr color=\"RGB(206, 227, 255)\" style=\"height: 1px\"/></div>");
            writer.Write(" <div>");
            writer.Write("  <div style=\"float: left; width: 49%; border-right: 1px solid RGB(206, 227, 255);\">");
            writer.Write("   <table cellpadding=\"0\" cellspacing=\"5\" class=\"user_table\" >");
            writer.Write("    <tr><td>" + m_Resource.MostActiveDetailJobNameStringName + "</td><td id='name'></td></tr>");
            writer.Write("    <tr><td>" + m_Resource.MostActiveDetailJobTitleName + "</td><td id='jobTitle'></td></tr>");
            writer.Write("    <tr><td>" + m_Resource.MostActiveDetailDepartmentName + "</td><td id='department'></td></tr>");
            writer.Write("   </table>");
            writer.Write("  </div>");
            writer.Write("  <div style=\"float: right; width: 49%;\">");
            writer.Write("   <table cellpadding=\"0\" cellspacing=\"5\" class=\"user_table\">");
            writer.Write("    <tr><td>" + m_Resource.MostActiveDetailLoginNameName + "</td><td id='loginName'></td></tr>");
            writer.Write("    <tr><td>" + m_Resource.MostActiveDetailPictureName + "</td><td id='picture'></td></tr>");
            writer.Write("    <tr><td>" + m_Resource.MostActiveDetailWorkEMailName + "</td><td id='email'></td></tr>");
            writer.Write("    <tr></tr>");
            writer.Write("   </table>");
            writer.Write("  </div>");
            writer.Write(" </div>");
            writer.Write("</div>");

            // The base output comes after the custom markup, so any child controls render below
            // the detail block.
            base.RenderContents(writer);
        }
    }
}

/*
 * Writes, after the base content, an empty full-width div with id networkingDetailBar, absolutely
 * positioned 10px above the bottom of its containing block with a white background.
 */
using System.Web.Services;
using System.Web.UI;
using System.Web.UI.WebControls.WebParts;
using JalnoRia;
using Microsoft.SharePoint;

namespace ElsaRio
{
    public class NetworkDetailWebpart : GaldaLorWebPartBase
    {
        protected override void RenderContents(HtmlTextWriter writer)
        {
            base.RenderContents(writer);
            writer.Write("<div id=\"networkingDetailBar\" style=\"bottom:10px;width:100%;position:absolute;background:#FFF;\">");
            writer.Write("</div>");
        }
    }
}

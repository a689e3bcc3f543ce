/*
 * Renders a web part that writes the base class's content and then an empty div. The div is pinned
 * with absolute positioning across the full width, 10px from the bottom, and the server side never
 * fills it.
 */
using System.Web.Script.Serialization;
using System.Web.UI;
using System.Web.UI.WebControls;
using Microsoft.SharePoint;
using Microsoft.SharePoint.WebControls;
using Microsoft.SharePoint.WebPartPages;
using Microsoft.SharePoint.Administration;

using JalnoRia;

namespace ElsaRio
{
    public class BLOBCalculatorDetailWebpart : GaldaLorWebPartBase
    {
        protected override void RenderContents(HtmlTextWriter writer)
        {
            base.RenderContents(writer);
            // The markup is a fixed string, so the id is the same for every instance rendered on a
            // page.
            writer.Write("<div id=\"blobCalculatorDetailBar\" style=\"bottom:10px;width:100%;position:absolute;background:#FFF;\">");
            writer.Write("</div>");
        }
    }
}

/*
 * Renders a web part that writes the base content first, then an empty white div placed absolutely
 * 1027px from the top at full width.
 */
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls.WebParts;
using JalnoRia;

namespace ElsaRio
{
    public class CPUMemoryDetailWebpart : GaldaLorWebPartBase
    {
        protected override void RenderContents(HtmlTextWriter writer)
        {
            base.RenderContents(writer);
            writer.Write("<div id=\"cpuMemoryDetailBar\" style=\"top:1027px;width:100%;position:absolute;background:#FFF\"></div>");
            writer.Write("<div>");
           
        }


    }
}

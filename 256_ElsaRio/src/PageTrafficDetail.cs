/*
 * Renders the base content, then a hidden input holding this control's UniqueID under a fixed
 * element id, and an empty white div placed 10px above the bottom.
 */
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls.WebParts;
using JalnoRia;

namespace ElsaRio
{
    public class PageTrafficDetail : GaldaLorWebPartBase
    {
        protected override void RenderContents(HtmlTextWriter writer)
        {
            base.RenderContents(writer);

            writer.Write("<input type='hidden' value='" + this.UniqueID + "' id='P_T_DETAIL_WEBPART_ID' />");
            writer.Write("<div id='P_T_DetailBar' style='position:absolute;bottom:10px;background:#FFFFFF;'></div>");

        }
    }

}

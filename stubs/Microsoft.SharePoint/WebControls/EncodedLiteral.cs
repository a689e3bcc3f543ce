// Stand-in for Microsoft.SharePoint.WebControls.EncodedLiteral: a literal of a master page whose text is
// written HTML-encoded.
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;

namespace Microsoft.SharePoint.WebControls
{
    public class EncodedLiteral : Literal
    {
        protected override void Render(HtmlTextWriter output)
        {
            output.Write(HttpUtility.HtmlEncode(Text));
        }
    }
}

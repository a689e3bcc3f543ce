// Stand-in for Microsoft.SharePoint.WebPartPages.WebPart: the base of SharePoint's own web parts. Its
// text direction is its own setting (Mono's System.Web WebPart leaves Direction unimplemented, and
// rendering the part's panel reads it).
using System.Web.UI.WebControls;

namespace Microsoft.SharePoint.WebPartPages
{
    public class WebPart : System.Web.UI.WebControls.WebParts.WebPart
    {
        public override ContentDirection Direction { get; set; }
    }
}

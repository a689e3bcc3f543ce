// Stand-in for Microsoft.SharePoint.WebPartPages.WebPartPage and WebPartZone: a page of web parts and
// a zone that holds them (a plain control: Mono's System.Web has no web part zones).
namespace Microsoft.SharePoint.WebPartPages
{
    public class WebPartPage : System.Web.UI.Page
    {
    }

    public class WebPartZone : System.Web.UI.Control
    {
        private readonly System.Collections.Generic.List<System.Web.UI.WebControls.WebParts.WebPart> mWebParts = new System.Collections.Generic.List<System.Web.UI.WebControls.WebParts.WebPart>();

        /// <summary>The web parts of the zone.</summary>
        public System.Collections.Generic.List<System.Web.UI.WebControls.WebParts.WebPart> WebParts
        {
            get { return mWebParts; }
        }
    }
}

// Stand-in for Microsoft.SharePoint.SPContext: the site, web, list and view of the request being
// served, and the item of a list form. The host (or a test) sets SPContext.Current for the request before
// it runs page or control code; GetContext builds one for another view of a list.
using System;
using System.Web;

namespace Microsoft.SharePoint
{
    public class SPContext
    {
        [ThreadStatic]
        private static SPContext sCurrent;

        public SPContext(SPWeb web, SPList list, SPListItem item = null)
        {
            Web = web;
            List = list;
            ListItem = item;
            ViewContext = new SPViewContext();
        }

        public static SPContext Current
        {
            get { return sCurrent; }
            set { sCurrent = value; }
        }

        public static SPContext GetContext(HttpContext context, Guid viewId, Guid listId, SPWeb web)
        {
            SPContext result = new SPContext(web, web.Lists[listId]);
            result.ViewContext.ViewId = viewId;
            return result;
        }

        public SPWeb Web { get; private set; }
        public SPList List { get; private set; }
        public SPListItem ListItem { get; private set; }
        public SPSite Site { get { return Web.Site; } }
        public Guid ListId { get { return List == null ? Guid.Empty : List.ID; } }
        public SPViewContext ViewContext { get; private set; }
    }

    public class SPViewContext
    {
        public SPViewContext()
        {
            View = new SPView();
            ViewType = WebPartPages.ViewType.Html;
        }

        public Guid ViewId { get; set; }
        public SPView View { get; set; }
        public WebPartPages.ViewType ViewType { get; set; }
    }
}

namespace Microsoft.SharePoint.WebPartPages
{
    public enum ViewType
    {
        None,
        Html,
        Grid,
        Calendar,
        Recurrence,
        Chart,
        Gantt,
    }
}

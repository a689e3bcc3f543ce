// Stand-in for Microsoft.SharePoint.SPContext: the site, web, list and item of the current request,
// kept in the request's HttpContext.Items by the host (GetContext).
// Stand-in for Microsoft.SharePoint.SPContext: the site, web, list and view of the request being
// served. The host (or a test) sets SPContext.Current for the request before it runs page or control
// code; GetContext builds one for another view of a list.
using System;
using System.Web;

namespace Microsoft.SharePoint
{
    public class SPContext
    {
        private readonly SPWeb mWeb;
        private readonly Guid mListId;
        private readonly int mItemId;

        private SPContext(SPWeb web, Guid listId, int itemId)
        {
            mWeb = web;
            mListId = listId;
            mItemId = itemId;
        }

        /// <summary>The context of the current request; null outside one, or before the host made it.</summary>
        public static SPContext Current
        {
            get
            {
                HttpContext http = HttpContext.Current;
                return http == null ? null : http.Items[typeof(SPContext)] as SPContext;
            }
        }

        /// <summary>Makes the request's context: its web and, when listId is not empty, the list and item.</summary>
        public static SPContext GetContext(HttpContext context, int itemId, Guid listId, SPWeb web)
        {
            SPContext result = new SPContext(web, listId, itemId);
            context.Items[typeof(SPContext)] = result;
            return result;
        }

        public SPWeb Web
        {
            get { return mWeb; }
        }

        public SPSite Site
        {
            get { return mWeb.Site; }
        }

        public Guid ListId
        {
            get { return mListId; }
        }

        public SPList List
        {
            get { return mListId == Guid.Empty ? null : mWeb.Lists[mListId]; }
        }

        public SPListItem ListItem
        {
            get { return List == null || mItemId == 0 ? null : List.GetItemById(mItemId); }
        }
        [ThreadStatic]
        private static SPContext sCurrent;

        public SPContext(SPWeb web, SPList list)
        {
            Web = web;
            List = list;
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

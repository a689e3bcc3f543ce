// Stand-in for Microsoft.SharePoint.SPContext: the site, web, list and item of the current request,
// kept in the request's HttpContext.Items by the host (GetContext).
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
    }
}

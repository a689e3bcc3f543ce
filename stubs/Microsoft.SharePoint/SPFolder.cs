// Stand-in for Microsoft.SharePoint.SPFolder: a folder of a web by its URL in the web. The root folder of a
// list is named by the list's URL in its web (the url attribute of a List element, its title when
// absent); the farm file holds no other folders, so a folder below a list's root does not exist, and the
// web's own folder is the one with an empty URL.
using System;

namespace Microsoft.SharePoint
{
    public class SPFolder
    {
        private readonly SPList mList;
        private readonly SPWeb mWeb;
        private readonly string mUrl;

        internal SPFolder(SPList list)
        {
            mList = list;
            mWeb = list.web;
            mUrl = list.url;
        }

        internal SPFolder(SPWeb web, string url)
        {
            mWeb = web;
            mUrl = url.Trim('/');
            mList = web.lists.Find(l => string.Equals(l.url, mUrl, StringComparison.OrdinalIgnoreCase));
        }

        public string Url
        {
            get { return mUrl; }
        }

        public Guid ParentListId
        {
            get { return mList == null ? Guid.Empty : mList.id; }
        }

        public SPWeb ParentWeb
        {
            get { return mWeb; }
        }

        public string Name
        {
            get { return mUrl.Substring(mUrl.LastIndexOf('/') + 1); }
        }

        public string ServerRelativeUrl
        {
            get { return mWeb.ServerRelativeUrl.TrimEnd('/') + "/" + mUrl; }
        }

        /// <summary>A list's root folder has the list's id, the web's folder the web's.</summary>
        public Guid UniqueId
        {
            get { return mList != null ? mList.id : mWeb.ID; }
        }

        public bool Exists
        {
            get { return mList != null || mUrl.Length == 0; }
        }

        public SPFolder ParentFolder
        {
            get { return mUrl.Length == 0 ? null : new SPFolder(mWeb, mUrl.Substring(0, Math.Max(mUrl.LastIndexOf('/'), 0))); }
        }

        /// <summary>Root folders have no item.</summary>
        public SPListItem Item
        {
            get { return null; }
        }
    }
}

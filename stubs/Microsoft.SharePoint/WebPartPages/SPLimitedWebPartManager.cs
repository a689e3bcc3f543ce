// Stand-in for Microsoft.SharePoint.WebPartPages.SPLimitedWebPartManager and SPLimitedWebPartCollection:
// the web parts on a page, kept in memory with the page's item; SaveChanges writes the farm back.
using System;
using System.Collections.Generic;

namespace Microsoft.SharePoint.WebPartPages
{
    public class SPLimitedWebPartManager : IDisposable
    {
        private readonly SPListItem mItem;

        internal SPLimitedWebPartManager(SPListItem item)
        {
            mItem = item;
        }

        public SPLimitedWebPartCollection WebParts
        {
            get { return new SPLimitedWebPartCollection(() => mItem.webParts); }
        }

        public SPWeb Web
        {
            get { return mItem.list.web; }
        }

        public void SaveChanges(System.Web.UI.WebControls.WebParts.WebPart webPart)
        {
            if (!mItem.webParts.Contains(webPart))
                throw new ArgumentException("The web part is not on this page.");
            SPStandIn.Save();
        }

        public void Dispose()
        {
        }
    }

    public class SPLimitedWebPartCollection : SPBaseCollection<System.Web.UI.WebControls.WebParts.WebPart>
    {
        internal SPLimitedWebPartCollection(Func<IEnumerable<System.Web.UI.WebControls.WebParts.WebPart>> source) : base(source)
        {
        }
    }
}

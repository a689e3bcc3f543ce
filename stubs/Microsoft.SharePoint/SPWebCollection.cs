// Stand-in for Microsoft.SharePoint.SPWebCollection: webs of a site collection, found by site-relative URL or id.
using System;
using System.Collections.Generic;
using System.Linq;

namespace Microsoft.SharePoint
{
    public class SPWebCollection : SPBaseCollection<SPWeb>
    {
        private readonly SPSite mSite;

        internal SPWebCollection(SPSite site, Func<IEnumerable<SPWeb>> source) : base(source)
        {
            mSite = site;
        }

        public SPWeb this[string strUrl]
        {
            get { return mSite.OpenWeb(strUrl); }
        }

        public SPWeb this[Guid id]
        {
            get
            {
                SPWeb web = Source().FirstOrDefault(w => w.ID == id);
                if (web == null)
                    throw new System.IO.FileNotFoundException("There is no Web with the id " + id + ".");
                return web;
            }
        }
    }
}

// Stand-in for Microsoft.SharePoint.Administration.SPAlternateUrl and SPAlternateUrlCollection: the
// stand-in keeps one URL per web application, its Default zone URL.
using System;
using System.Collections;
using System.Collections.Generic;

namespace Microsoft.SharePoint.Administration
{
    public class SPAlternateUrl
    {
        private readonly Uri mUri;

        internal SPAlternateUrl(Uri uri)
        {
            mUri = uri;
        }

        public Uri Uri
        {
            get { return mUri; }
        }

        public SPUrlZone UrlZone
        {
            get { return SPUrlZone.Default; }
        }
    }

    public class SPAlternateUrlCollection : IEnumerable<SPAlternateUrl>
    {
        private readonly SPWebApplication mWebApp;

        internal SPAlternateUrlCollection(SPWebApplication webApp)
        {
            mWebApp = webApp;
        }

        public SPAlternateUrl GetResponseUrl(SPUrlZone zone)
        {
            return zone == SPUrlZone.Default ? new SPAlternateUrl(mWebApp.url) : null;
        }

        public SPAlternateUrl this[int index]
        {
            get
            {
                if (index != 0)
                    throw new ArgumentOutOfRangeException("index");
                return GetResponseUrl(SPUrlZone.Default);
            }
        }

        public IEnumerator<SPAlternateUrl> GetEnumerator()
        {
            yield return GetResponseUrl(SPUrlZone.Default);
        }

        IEnumerator IEnumerable.GetEnumerator()
        {
            return GetEnumerator();
        }
    }
}

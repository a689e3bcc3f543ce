// Stand-in for Microsoft.SharePoint.Administration.SPVirtualServer (the older name of a web application).
using System;

namespace Microsoft.SharePoint.Administration
{
    public class SPVirtualServer
    {
        private readonly SPWebApplication mWebApp;

        internal SPVirtualServer(SPWebApplication webApp)
        {
            mWebApp = webApp;
        }

        public Uri Url
        {
            get { return mWebApp.url; }
        }

        public SPContentDatabaseCollection ContentDatabases
        {
            get { return mWebApp.ContentDatabases; }
        }
    }
}

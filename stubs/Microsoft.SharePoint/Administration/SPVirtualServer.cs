// Stand-in for Microsoft.SharePoint.Administration.SPVirtualServer (the older name of a web application)
// and SPVirtualServerState: an online web application is Ready; its IIS site is its Default zone's.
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

        public SPVirtualServerState State
        {
            get { return mWebApp.Status == SPObjectStatus.Online ? SPVirtualServerState.Ready : SPVirtualServerState.NeedExtend; }
        }

        public int IISInstanceId
        {
            get
            {
                SPIisSettings iis;
                return mWebApp.IisSettings.TryGetValue(SPUrlZone.Default, out iis) ? iis.PreferredInstanceId : 0;
            }
        }
    }

    public enum SPVirtualServerState
    {
        NeedExtend,
        Ready
    }
}

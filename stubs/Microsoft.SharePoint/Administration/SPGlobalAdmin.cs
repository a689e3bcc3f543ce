// Stand-in for Microsoft.SharePoint.Administration.SPGlobalAdmin (the older administration entry point):
// its virtual servers are the farm's content web applications.
using System;
using System.Linq;

namespace Microsoft.SharePoint.Administration
{
    public class SPGlobalAdmin : IDisposable
    {
        public SPBaseCollection<SPVirtualServer> VirtualServers
        {
            get { return new SPBaseCollection<SPVirtualServer>(() => SPFarm.Local.content.webApps.Select(a => new SPVirtualServer(a))); }
        }

        public void Dispose()
        {
        }
    }
}

// Stand-in for Microsoft.Office.Server.ServerContext: the shared services provider a web application is
// served by (the one listing the web application's URL, else the first, the farm's default one), or the
// provider of a given name.
using System;
using System.Linq;
using System.Xml.Linq;
using Microsoft.Office.Server.Administration;
using Microsoft.SharePoint.Administration;

namespace Microsoft.Office.Server
{
    public sealed class ServerContext
    {
        private readonly SharedResourceProvider mProvider;

        private ServerContext(XElement provider)
        {
            if (provider == null)
                throw new InvalidOperationException("No shared services provider is configured for this farm.");
            mProvider = new SharedResourceProvider(provider);
        }

        internal SharedResourceProvider SharedResourceProvider
        {
            get { return mProvider; }
        }

        public static ServerContext GetContext(SPWebApplication webApplication)
        {
            Uri url = webApplication.AlternateUrls.GetResponseUrl(SPUrlZone.Default).Uri;
            XElement[] providers = ServerStandIn.Root.Elements("SharedResourceProvider").ToArray();
            XElement provider = providers.FirstOrDefault(p => p.Elements("WebApplication").Any(w =>
                Uri.Compare(new Uri((string)w.Attribute("url")), url, UriComponents.SchemeAndServer, UriFormat.Unescaped, StringComparison.OrdinalIgnoreCase) == 0));
            return new ServerContext(provider ?? providers.FirstOrDefault());
        }

        public static ServerContext GetContext(Microsoft.SharePoint.SPSite site)
        {
            return GetContext(site.WebApplication);
        }

        public static ServerContext GetContext(string sharedResourceProviderName)
        {
            XElement provider = ServerStandIn.Root.Elements("SharedResourceProvider").FirstOrDefault(p =>
                string.Equals((string)p.Attribute("name"), sharedResourceProviderName, StringComparison.OrdinalIgnoreCase));
            if (provider == null)
                throw new ArgumentException("The shared services provider \"" + sharedResourceProviderName + "\" does not exist.");
            return new ServerContext(provider);
        }
    }
}

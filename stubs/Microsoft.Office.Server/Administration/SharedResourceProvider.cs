// Stand-in for Microsoft.Office.Server.Administration.SharedResourceProvider: one shared services
// provider, kept as its element of the SSP XML (see ServerStandIn).
using System.Xml.Linq;

namespace Microsoft.Office.Server.Administration
{
    public sealed class SharedResourceProvider
    {
        internal readonly XElement element;

        internal SharedResourceProvider(XElement element)
        {
            this.element = element;
        }

        public string Name
        {
            get { return (string)element.Attribute("name"); }
        }
    }
}

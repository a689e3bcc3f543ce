// Stand-in for Microsoft.SharePoint.Administration.SPServiceInstance: a service running on a farm server;
// its "service" attribute names the service it is an instance of (see SPWebService.Instances).
using System.Xml.Linq;

namespace Microsoft.SharePoint.Administration
{
    public class SPServiceInstance : SPPersistedObject
    {
        internal bool hidden;
        internal string serviceName;
        internal SPServer server;

        public SPServer Server
        {
            get { return server; }
        }

        public bool Hidden
        {
            get { return hidden; }
        }

        internal static SPServiceInstance Load(XElement e)
        {
            SPServiceInstance instance = new SPServiceInstance().ReadBase<SPServiceInstance>(e);
            instance.hidden = SPStandIn.Flag(e, "hidden");
            instance.serviceName = SPStandIn.Str(e, "service");
            return instance;
        }

        internal XElement Write()
        {
            return WriteBase("ServiceInstance", new XAttribute("hidden", hidden), SPStandIn.At("service", serviceName));
        }
    }
}

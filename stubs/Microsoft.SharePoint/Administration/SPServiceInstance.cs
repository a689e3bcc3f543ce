// Stand-in for Microsoft.SharePoint.Administration.SPServiceInstance: a service running on a farm server.
using System.Xml.Linq;

namespace Microsoft.SharePoint.Administration
{
    public class SPServiceInstance : SPPersistedObject
    {
        internal bool hidden;

        public bool Hidden
        {
            get { return hidden; }
        }

        internal static SPServiceInstance Load(XElement e)
        {
            SPServiceInstance instance = new SPServiceInstance().ReadBase<SPServiceInstance>(e);
            instance.hidden = SPStandIn.Flag(e, "hidden");
            return instance;
        }

        internal XElement Write()
        {
            return WriteBase("ServiceInstance", new XAttribute("hidden", hidden));
        }
    }
}

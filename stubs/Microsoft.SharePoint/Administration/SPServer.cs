// Stand-in for Microsoft.SharePoint.Administration.SPServer and SPServerCollection: the farm's servers;
// Local is the one named as this machine.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml.Linq;

namespace Microsoft.SharePoint.Administration
{
    public class SPServer : SPPersistedObject
    {
        internal string address;
        internal readonly List<SPServiceInstance> instances = new List<SPServiceInstance>();

        public static SPServer Local
        {
            get
            {
                SPFarm farm = SPFarm.Local;
                return farm == null ? null : farm.servers.FirstOrDefault(s => string.Equals(s.name, Environment.MachineName, StringComparison.OrdinalIgnoreCase));
            }
        }

        public string Address
        {
            get { return address; }
        }

        public SPBaseCollection<SPServiceInstance> ServiceInstances
        {
            get { return new SPBaseCollection<SPServiceInstance>(() => instances); }
        }

        internal static SPServer Load(XElement e)
        {
            SPServer server = new SPServer().ReadBase<SPServer>(e);
            server.address = SPStandIn.Str(e, "address", server.name);
            server.instances.AddRange(e.Elements("ServiceInstance").Select(i => SPServiceInstance.Load(i)));
            server.instances.ForEach(i => i.server = server);
            return server;
        }

        internal XElement Write()
        {
            return WriteBase("Server", new XAttribute("address", address), instances.Select(i => i.Write()));
        }
    }

    public class SPServerCollection : SPBaseCollection<SPServer>
    {
        internal SPServerCollection(Func<IEnumerable<SPServer>> source) : base(source)
        {
        }
    }
}

// Stand-in for Microsoft.SharePoint.Administration.SPWebService: the content service holds the farm's
// web applications (service name ""), the administration service (WSS_Administration) the central
// administration one.
using System.Collections.Generic;
using System.Linq;
using System.Xml.Linq;

namespace Microsoft.SharePoint.Administration
{
    public class SPWebService : SPService
    {
        internal readonly List<SPWebApplication> webApps = new List<SPWebApplication>();

        public static SPWebService ContentService
        {
            get { return SPFarm.Local == null ? null : SPFarm.Local.content; }
        }

        public static SPWebService AdministrationService
        {
            get { return SPFarm.Local == null ? null : SPFarm.Local.admin; }
        }

        /// <summary>The service's instances on the farm's servers: those whose service attribute is this service's name.</summary>
        public SPBaseCollection<SPServiceInstance> Instances
        {
            get { return new SPBaseCollection<SPServiceInstance>(() => SPFarm.Local.servers.SelectMany(s => s.instances).Where(i => i.serviceName == name)); }
        }

        public SPWebApplicationCollection WebApplications
        {
            get { return new SPWebApplicationCollection(() => webApps); }
        }

        internal static SPWebService Load(IEnumerable<XElement> apps, bool administration)
        {
            SPWebService service = new SPWebService();
            service.name = administration ? "WSS_Administration" : "";
            service.webApps.AddRange(apps.Select(a => SPWebApplication.Load(a, administration)));
            return service;
        }

        internal IEnumerable<XElement> Write()
        {
            return webApps.Select(a => a.Write());
        }
    }
}

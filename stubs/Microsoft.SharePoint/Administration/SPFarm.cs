// Stand-in for Microsoft.SharePoint.Administration.SPFarm: the in-memory farm, read from and written to
// the farm XML (see SPStandIn). Local is null when no farm file is given, as on a machine outside a farm.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml.Linq;

namespace Microsoft.SharePoint.Administration
{
    public class SPFarm : SPPersistedObject
    {
        internal readonly List<SPServer> servers = new List<SPServer>();
        internal readonly List<SPSolution> solutions = new List<SPSolution>();
        internal readonly List<SPFeatureDefinition> featureDefinitions = new List<SPFeatureDefinition>();
        internal SPWebService content;
        internal SPWebService admin;
        internal SPTimerService timer;
        internal Guid ebsClassId;
        internal Version buildVersion;

        /// <summary>The farm's build (the buildVersion attribute, 12.0.0.0 when absent).</summary>
        public Version BuildVersion
        {
            get { return buildVersion; }
        }

        public static SPFarm Local
        {
            get { return SPStandIn.Farm; }
        }

        public SPServerCollection Servers
        {
            get { return new SPServerCollection(() => servers); }
        }

        public SPSolutionCollection Solutions
        {
            get { return new SPSolutionCollection(() => solutions); }
        }

        public SPFeatureDefinitionCollection FeatureDefinitions
        {
            get { return new SPFeatureDefinitionCollection(() => featureDefinitions); }
        }

        public SPServiceCollection Services
        {
            get { return new SPServiceCollection(() => new SPService[] { content, admin, timer }); }
        }

        public SPTimerService TimerService
        {
            get { return timer; }
        }

        public Guid ExternalBinaryStoreClassId
        {
            get { return ebsClassId; }
        }

        /// <summary>The farm's object of that id (server, solution, web application or content database), or null.</summary>
        public SPPersistedObject GetObject(Guid id)
        {
            IEnumerable<SPPersistedObject> objects = servers.Cast<SPPersistedObject>().Concat(solutions);
            foreach (SPWebService service in new[] { content, admin })
            {
                if (service == null)
                {
                    continue;
                }
                foreach (SPWebApplication webApp in service.WebApplications)
                {
                    objects = objects.Concat(new SPPersistedObject[] { webApp }).Concat(webApp.ContentDatabases.Cast<SPPersistedObject>());
                }
            }
            return objects.FirstOrDefault(o => o.Id == id);
        }

        internal static SPFarm Load(XElement e)
        {
            SPFarm farm = new SPFarm().ReadBase<SPFarm>(e);
            string ebs = SPStandIn.Str(e, "externalBinaryStoreClassId");
            farm.ebsClassId = string.IsNullOrEmpty(ebs) ? Guid.Empty : new Guid(ebs);
            farm.buildVersion = new Version(SPStandIn.Str(e, "buildVersion", "12.0.0.0"));
            farm.servers.AddRange(e.Elements("Server").Select(SPServer.Load));
            farm.solutions.AddRange(e.Elements("Solution").Select(SPSolution.Load));
            farm.featureDefinitions.AddRange(e.Elements("FeatureDefinition").Select(d => new SPFeatureDefinition().ReadBase<SPFeatureDefinition>(d)));
            farm.timer = SPTimerService.Load(e);
            farm.content = SPWebService.Load(e.Elements("WebApplication"), false);
            farm.admin = SPWebService.Load(e.Elements("AdministrationWebApplication"), true);
            return farm;
        }

        internal XElement Write()
        {
            return WriteBase("Farm", SPStandIn.At("externalBinaryStoreClassId", ebsClassId == Guid.Empty ? null : (object)ebsClassId),
                SPStandIn.At("buildVersion", buildVersion), servers.Select(s => s.Write()), solutions.Select(s => s.Write()), featureDefinitions.Select(d => d.WriteBase("FeatureDefinition")),
                timer.Write(), content.Write(), admin.Write());
        }
    }
}

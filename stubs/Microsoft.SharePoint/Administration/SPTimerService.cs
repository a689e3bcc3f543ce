// Stand-in for Microsoft.SharePoint.Administration.SPTimerService: holds the farm's timer job definitions.
using System.Collections.Generic;
using System.Linq;
using System.Xml.Linq;

namespace Microsoft.SharePoint.Administration
{
    public class SPTimerService : SPService
    {
        internal readonly List<SPJobDefinition> jobs = new List<SPJobDefinition>();

        public SPJobDefinitionCollection JobDefinitions
        {
            get { return new SPJobDefinitionCollection(() => jobs); }
        }

        internal static SPTimerService Load(XElement farm)
        {
            SPTimerService timer = new SPTimerService();
            timer.jobs.AddRange(farm.Elements("JobDefinition").Select(j => new SPJobDefinition().ReadBase<SPJobDefinition>(j)));
            return timer;
        }

        internal IEnumerable<XElement> Write()
        {
            return jobs.Select(j => j.WriteBase("JobDefinition"));
        }
    }
}

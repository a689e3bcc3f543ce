// Stand-in for Microsoft.SharePoint.Administration.SPSolutionDeploymentJobType and the internal
// SPSolutionDeploymentJobDefinition: the timer job that deploys, retracts or upgrades a solution. The
// stand-in runs solution jobs as soon as they are scheduled, so a job is found only while one stands in
// the farm's timer jobs (a JobDefinition element with solution and deploymentType properties).
using System;
using System.Linq;

namespace Microsoft.SharePoint.Administration
{
    public enum SPSolutionDeploymentJobType
    {
        Deploy,
        Retract,
        Upgrade,
        Uninstall
    }

    internal class SPSolutionDeploymentJobDefinition : SPJobDefinition
    {
        internal SPSolutionDeploymentJobType DeploymentType
        {
            get { return (SPSolutionDeploymentJobType)Enum.Parse(typeof(SPSolutionDeploymentJobType), (string)Properties["deploymentType"], true); }
        }

        internal static SPSolutionDeploymentJobDefinition RetrieveJob(string solutionName, Guid solutionId, uint lcid, SPFarm farm)
        {
            SPJobDefinition job = farm.timer.jobs.FirstOrDefault(j => string.Equals((string)j.Properties["solution"], solutionName, StringComparison.OrdinalIgnoreCase)
                && j.Properties["deploymentType"] != null);
            if (job == null)
                return null;
            SPSolutionDeploymentJobDefinition found = new SPSolutionDeploymentJobDefinition { id = job.Id, name = job.Name };
            foreach (System.Collections.DictionaryEntry p in job.Properties)
                found.Properties[p.Key] = p.Value;
            return found;
        }
    }
}

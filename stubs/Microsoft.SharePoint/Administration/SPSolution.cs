// Stand-in for Microsoft.SharePoint.Administration.SPSolution and SPSolutionCollection: the solution
// packages added to the farm, found by id or name. Deploying or retracting runs at once (the stand-in's
// timer runs every job as soon as it is scheduled) and records the web applications deployed to.
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.IO;
using System.Linq;
using System.Xml.Linq;

namespace Microsoft.SharePoint.Administration
{
    public class SPSolution : SPPersistedObject
    {
        internal bool deployed;
        internal readonly List<Guid> deployedTo = new List<Guid>();

        public bool Deployed
        {
            get { return deployed; }
        }

        public Collection<SPWebApplication> DeployedWebApplications
        {
            get
            {
                SPFarm farm = SPFarm.Local;
                return new Collection<SPWebApplication>(farm.content.webApps.Concat(farm.admin.webApps).Where(a => deployedTo.Contains(a.Id)).ToList());
            }
        }

        public SPSolutionLanguagePackCollection LanguagePacks
        {
            get { return new SPSolutionLanguagePackCollection(this); }
        }

        public void Deploy(DateTime jobTime, bool globalInstallWPPackDlls, Collection<SPWebApplication> webApplications, bool force)
        {
            Run(true, webApplications);
        }

        public void Deploy(DateTime jobTime, bool globalInstallWPPackDlls, bool force)
        {
            Run(true, null);
        }

        public void DeployLocal(bool globalInstallWPPackDlls, Collection<SPWebApplication> webApplications, bool force)
        {
            Run(true, webApplications);
        }

        public void DeployLocal(bool globalInstallWPPackDlls, bool force)
        {
            Run(true, null);
        }

        public void Retract(DateTime jobTime, Collection<SPWebApplication> webApplications)
        {
            Run(false, webApplications);
        }

        public void Retract(DateTime jobTime)
        {
            Run(false, null);
        }

        public void RetractLocal(Collection<SPWebApplication> webApplications)
        {
            Run(false, webApplications);
        }

        public void RetractLocal()
        {
            Run(false, null);
        }

        /// <summary>A deployed solution cannot be deleted, as in SharePoint.</summary>
        public void Delete()
        {
            if (deployed)
                throw new InvalidOperationException("The solution " + name + " is deployed; retract it first.");
            SPFarm.Local.solutions.Remove(this);
            SPStandIn.Save();
        }

        internal static SPSolution Load(XElement e)
        {
            SPSolution solution = new SPSolution().ReadBase<SPSolution>(e);
            solution.deployed = SPStandIn.Flag(e, "deployed");
            solution.deployedTo.AddRange(e.Elements("DeployedTo").Select(d => SPStandIn.IdOf(d)));
            return solution;
        }

        internal XElement Write()
        {
            return WriteBase("Solution", new XAttribute("deployed", deployed), deployedTo.Select(d => new XElement("DeployedTo", new XAttribute("id", d))));
        }

        private void Run(bool deploy, Collection<SPWebApplication> webApplications)
        {
            foreach (SPWebApplication app in webApplications ?? new Collection<SPWebApplication>())
            {
                deployedTo.Remove(app.Id);
                if (deploy)
                    deployedTo.Add(app.Id);
            }
            if (webApplications == null && !deploy)
                deployedTo.Clear();
            deployed = deploy ? true : deployedTo.Count > 0;
            SPStandIn.Save();
        }
    }

    public class SPSolutionCollection : SPBaseCollection<SPSolution>
    {
        internal SPSolutionCollection(Func<IEnumerable<SPSolution>> source) : base(source)
        {
        }

        public SPSolution this[Guid id]
        {
            get { return Source().FirstOrDefault(s => s.Id == id); }
        }

        public SPSolution this[string name]
        {
            get { return Source().FirstOrDefault(s => string.Equals(s.Name, name, StringComparison.OrdinalIgnoreCase)); }
        }

        /// <summary>Adds the package file to the solution store; a package of that name already there is an ArgumentException.</summary>
        public SPSolution Add(string filename)
        {
            if (!File.Exists(filename))
                throw new FileNotFoundException("Solution file not found.", filename);
            string name = Path.GetFileName(filename.Replace('\\', '/')).ToLowerInvariant();
            if (this[name] != null)
                throw new ArgumentException("A solution with the same name \"" + name + "\" already exists in the solution store.");
            SPSolution solution = new SPSolution { id = Guid.NewGuid(), name = name };
            SPFarm.Local.solutions.Add(solution);
            SPStandIn.Save();
            return solution;
        }
    }
}

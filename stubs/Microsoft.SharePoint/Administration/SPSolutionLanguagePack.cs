// Stand-in for Microsoft.SharePoint.Administration.SPSolutionLanguagePack and its collection: a solution's
// language packs, keyed by language id; upgrading replaces the solution's package at once (see SPSolution).
using System;
using System.IO;

namespace Microsoft.SharePoint.Administration
{
    public class SPSolutionLanguagePack
    {
        private readonly SPSolution mSolution;

        internal SPSolutionLanguagePack(SPSolution solution)
        {
            mSolution = solution;
        }

        public void Upgrade(string filename, DateTime jobTime)
        {
            if (!File.Exists(filename))
                throw new FileNotFoundException("Solution file not found.", filename);
            mSolution.Properties["upgradedFrom"] = filename;
            SPStandIn.Save();
        }
    }

    public class SPSolutionLanguagePackCollection
    {
        private readonly SPSolution mSolution;

        internal SPSolutionLanguagePackCollection(SPSolution solution)
        {
            mSolution = solution;
        }

        /// <summary>The stand-in's solutions carry the neutral language pack "0" only.</summary>
        public SPSolutionLanguagePack this[string lcid]
        {
            get { return lcid == "0" ? new SPSolutionLanguagePack(mSolution) : null; }
        }
    }
}

/*
 * Ties one SharePoint solution to AveSolutionBase's lifecycle. Its only addition is deploying the
 * solution right after the base install; uninstall and the upgrade stages are plain pass-throughs.
 */
using Microsoft.SharePoint.Administration;
using Microsoft.SharePoint.Utilities;
using Microsoft.SharePoint;

namespace DradaLio.NorreZoSolution
{
    public class NorreZoSP2010ComplianceAudit : AveSolutionBase
    {
        #region Constructor

        public NorreZoSP2010ComplianceAudit() { }



        public NorreZoSP2010ComplianceAudit(string solutionName)
            : base(solutionName)
        { }


        #endregion

        #region Overide Members

        public override void Install(string filePath, string version)
        {
            base.Install(filePath, version);
            // Deployment depends on base.Install finishing without an exception, which would
            // otherwise propagate to the caller.
            DeploySolution(true);

        }

        public override void Uninstall(bool deleteSolution)
        {
            base.Uninstall(deleteSolution);

        }

        public override void Upgrade(string filePath, string version)
        {
            base.Upgrade(filePath, version);
        }

        public override void UpgradeBegin() 
        {
            base.UpgradeBegin();

        }

        public override void Upgrading(string filePath)
        {
            base.Upgrading(filePath);

        }

        public override void UpgradeEnd()
        {
            base.UpgradeEnd();

        }
        #endregion
    }
}

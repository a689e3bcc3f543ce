/*
 * Deploys the report center solution to central administration as well as to the farm. Both
 * constructors set the base flag for that, and install follows the base install with an explicit
 * deployment. All other lifecycle steps defer to the base class.
 */
using Microsoft.SharePoint;
using Microsoft.SharePoint.Administration;

namespace DradaLio
{
    public class NorreZoSP2010ReportCenter : AveSolutionBase
    {

        public NorreZoSP2010ReportCenter()
            : base()
        {
            // Base flag that marks this solution for central administration deployment; the other
            // constructor sets it too.
            mDepoyToCA = true;
        }

        public NorreZoSP2010ReportCenter(string solutionName)
            : base(solutionName)
        {
            mDepoyToCA = true;
        }

        public override void Install(string filePath, string version)
        {
            base.Install(filePath, version);
            // Deploys straight after the base install has added the package.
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
    }
}

/*
 * Base class that declares protected state for derived classes and has no methods of its own. mLog
 * refers to the single EvtaBex logger; the other fields start as null, false or zero until a
 * derived class sets them.
 */
using System.Collections.ObjectModel;
using Microsoft.SharePoint;
using Microsoft.SharePoint.Administration;
using Microsoft.SharePoint.WebControls;
using Microsoft.SharePoint.Workflow;

namespace AveReportCenterSolutionInstall
{
    public class AveSolutionBase
    {
        protected static EvtaBex mLog = EvtaBex.Instance;
        protected string mSolutionName;
        protected SPSolution mSolution;
        protected bool mDepoyToCA = false;
        protected string mVersion = null;
        protected string upgradeFilePath;
        protected int exceptionflag = 0;

        protected Collection<SPWebApplication> mDeployedWebApp;
    }
}

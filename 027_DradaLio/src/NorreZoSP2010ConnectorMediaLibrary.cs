/*
 * Manages one fixed SharePoint farm solution, identified by a constant name and GUID, through its
 * deployment timer jobs. Install and UpgradeBegin only write debug entries. Uninstall retracts the
 * solution and deletes it once the retraction job is gone. Upgrading queues a language-pack
 * upgrade, and UpgradeEnd polls until that upgrade job is gone or 30 minutes pass. Whether a job
 * is pending is read through Invoker from SPSolutionDeploymentJobDefinition.RetrieveJob and the
 * job's DeploymentType. Uninstall, Upgrading and UpgradeEnd catch and log their own errors, so
 * callers are not told of failures.
 */
using System;
using System.Reflection;
using System.Web.UI.WebControls;

using System.Diagnostics;
using System.ServiceProcess;
using System.Threading;

using Microsoft.SharePoint;
using Ralmeno.Sms;
using Microsoft.SharePoint.Administration;
using Microsoft.SharePoint.Utilities;

namespace DradaLio
{
    public class NorreZoSP2010ConnectorMediaLibrary : AveSolutionBase
    {
        #region Private & Protect Members
        /// <summary>
        /// Entries carry this class's own type name in their prefix.
        /// </summary>
        private static EvtaBex mLog = EvtaBex.GetInstance(MethodInfo.GetCurrentMethod().DeclaringType);
        private const string CONTENTLIBRARY_SOLUTIONID = @"2c18b99e-711b-450e-9e44-3c40363c1468";
        private const string CONTENTLIBRARY_SOLUTIONNAME = @"NorreZo.SP2010.Connector.MediaLibrary.wsp";
        /// <summary>
        /// Milliseconds slept between job checks.
        /// </summary>
        private const int SLEEPINTERVAL = 2000;
        /// <summary>
        /// Retraction wait in milliseconds (6 minutes), which gives 360000 / 2000 + 1 = 181 checks
        /// in WaitingJobComplete.
        /// </summary>
        private const int JOBTIMEOUT = 360000;
        #endregion
        #region Constructor
        public NorreZoSP2010ConnectorMediaLibrary()
        {
        }

        public NorreZoSP2010ConnectorMediaLibrary(string solutionName)
            : base(solutionName)
        {
        }
        #endregion
        #region override
        public override void Install(string filePath, string version)
        {
            mLog.Debug("ConnectorMediaLibrary0071\r\n" + string.Format("Install solution({0}), Version ({1}).", filePath, version));
        }

        /// <summary>
        /// Starts a retraction only when no retraction job is already queued, then waits for it. The
        /// solution is deleted only if the wait ends before the timeout. Errors are logged and not
        /// rethrown.
        /// </summary>
        public override void Uninstall(bool deleteSolution)
        {
            mLog.Debug("ConnectorMediaLibrary0078\r\n" + string.Format("Begin uninstall({0}).", deleteSolution));

            bool operationResult = false;
            try
            {
                // An already queued retraction is waited on rather than started again; the wait
                // below runs in both cases.
                if (!IsJobRunning(SPSolutionDeploymentJobType.Retract))
                {
                    RetractSolution(false);
                }

                operationResult = WaitingJobComplete(JOBTIMEOUT, SPSolutionDeploymentJobType.Retract);
                if (deleteSolution)
                {
                    if (operationResult) //If retract complete.Delete
                    {
                        DeleteSolution();
                    }
                }
            }
            catch (Exception ex)
            {
                mLog.Error("ConnectorMediaLibrary0094\r\n", ex);
            }

            mLog.Debug("ConnectorMediaLibrary0089\r\n" + string.Format("End uninstall(result {0}).", operationResult ? "success" : "failed"));

        }

        public override void UpgradeBegin()
        {
            mLog.Debug("ConnectorMediaLibrary0101\r\nUpgrade begin.");
        }

        public override void UpgradeEnd()
        {
            try
            {
                // 1800000 ms is 30 minutes, giving 901 checks at 2-second intervals.
                bool res = WaitingJobComplete(1800000, Microsoft.SharePoint.Administration.SPSolutionDeploymentJobType.Upgrade);
                if (!res)
                {
                    // Thrown only to reach the catch below, so a timeout ends as an error entry
                    // rather than an exception to the caller.
                    throw new System.TimeoutException(string.Format("Upgrade solution'{0}' timeout.", CONTENTLIBRARY_SOLUTIONNAME));
                }
            }
            catch (Exception ex)
            {
                mLog.Error("ConnectorMediaLibrary0117\r\n", ex);
            }
            mLog.Debug("ConnectorMediaLibrary0119\r\nUpgrade end.");
        }

        public override void Upgrading(string filePath)
        {
            try
            {
                UpgradeConnectorSolution(filePath);
            }
            catch (Exception e)
            {
                mLog.Error("ConnectorMediaLibrary0117\r\n" + string.Format("File path({0}).", filePath), e);
            }
        }
        #endregion

        #region  Internal Action
        /// <summary>
        /// Returns true only when a pending job for this solution exists and its type matches. No
        /// job, a different type or any failure in the lookup returns false, so a failed lookup
        /// makes every wait end at once.
        /// </summary>
        private bool IsJobRunning(SPSolutionDeploymentJobType jobType)
        {
            try
            {
                Assembly ass = Assembly.GetAssembly(typeof(SPFarm));
                Invoker.AddTypeSearchAssembly(ass);

                uint OperationIntenseLevel = 0;
                // The lookup uses the lowercased solution name and the solution GUID, with 0 and
                // the local farm completing the arguments.
                SPJobDefinition jobDefinition = (SPJobDefinition)Invoker.CallStaticMethod(@"Microsoft.SharePoint.Administration.SPSolutionDeploymentJobDefinition", "RetrieveJob", CONTENTLIBRARY_SOLUTIONNAME.ToLower(), new Guid(CONTENTLIBRARY_SOLUTIONID), OperationIntenseLevel, SPFarm.Local);
                if (jobDefinition != null)
                {
                    SPSolutionDeploymentJobType lastDeploymentType = (SPSolutionDeploymentJobType)Invoker.GetProperty(jobDefinition, "DeploymentType");
                    if (lastDeploymentType == jobType)
                    {
                        return true;
                    }
                }
            }
            catch (Exception ex)
            {
                mLog.Warn("MediaLibrary0158\r\n", ex);
            }

            return false;
        }
        /// <summary>
        /// Waitings for the job complete.
        /// </summary>
        /// <param name="timeOut"></param>
        /// <param name="jobType"></param>
        private bool WaitingJobComplete(int timeOut, SPSolutionDeploymentJobType jobType)
        {
            mLog.Debug("ConnectorMediaLibrary0165\r\n" + string.Format("Wait for job({0}) complete begin.", jobType.ToString()));
            int checkTimes = timeOut / SLEEPINTERVAL + 1;

            while (IsJobRunning(jobType) && checkTimes > 0)
            {
                Thread.Sleep(SLEEPINTERVAL);
                checkTimes--;
            }

            mLog.Debug("ConnectorMediaLibrary0172\r\n"
                + string.Format("Wait for job({0}) complete end.TotalTime:{1}/{2},", jobType.ToString(), checkTimes * SLEEPINTERVAL, timeOut));

            if (checkTimes > 0)
            {
                return true;
            }
            else
            {
                return false;
            }
        }

        private void UpgradeConnectorSolution(string filePath)
        {
            mLog.Debug("MediaLibrary0181\r\n" + string.Format("Upgrade connector solution begin.FilePath({0})", filePath));

            try
            {
                // LCID 0 becomes the key "0" for the language pack lookup below.
                uint lcid = 0x0;
                // If an Upgrade job is already queued, this returns without queuing another one
                // and without writing the end debug entry.
                if (IsJobRunning(Microsoft.SharePoint.Administration.SPSolutionDeploymentJobType.Upgrade))
                {
                    return;
                }

                SPSolution solution = SPFarm.Local.Solutions[CONTENTLIBRARY_SOLUTIONNAME];
                SPSolutionLanguagePack languagePack = solution.LanguagePacks[lcid.ToString()];
                // Passes the current time as the run time of the upgrade job.
                languagePack.Upgrade(filePath, DateTime.Now);
            }
            catch (Exception ex)
            {
                mLog.Error("MediaLibrary0196\r\n", ex);
            }

            mLog.Debug("MediaLibrary0198\r\n" + string.Format("Upgrade connector solution end.FilePath({0})", filePath));
        }
        #endregion
    }
}

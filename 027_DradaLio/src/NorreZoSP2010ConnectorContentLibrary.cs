/*
 * Manages the connector content library solution, a SharePoint solution package, with its retract,
 * delete and upgrade steps driven through SharePoint deployment timer jobs. Uninstall and the
 * upgrade path each start a job and then poll until no job of that kind is found for the solution;
 * deletion waits until polling has confirmed that retraction ended. The job lookup goes through a
 * reflective static call to SharePoint's solution deployment job type. Every failure is caught and
 * logged rather than thrown, so callers get no error signal from any public method.
 */
using System;
using System.Reflection;
using System.IO;
using System.Threading;

using Microsoft.SharePoint;
using Ralmeno.Sms;
using Microsoft.SharePoint.Administration;

namespace DradaLio
{
    public class NorreZoSP2010ConnectorContentLibrary : AveSolutionBase
    {
        /// <summary>
        /// Passed as a Guid to the job lookup, together with the package name below.
        /// </summary>
        private const string CONTENTLIBRARY_SOLUTIONID = @"A00F996E-DF3A-4963-939F-C3292F971B0F";
        /// <summary>
        /// Used lowercased as the job lookup key, and as it stands as the key into the farm's
        /// solution collection.
        /// </summary>
        private const string CONTENTLIBRARY_SOLUTIONNAME = @"NorreZo.SP2010.Connector.ContentLibrary.wsp";
        /// <summary>
        /// Milliseconds slept between two checks of a running job.
        /// </summary>
        private const int SLEEPINTERVAL = 2000;
        /// <summary>
        /// Retraction wait budget: 360000 ms is six minutes.
        /// </summary>
        private const int JOBTIMEOUT = 360000;

        public NorreZoSP2010ConnectorContentLibrary():base()
        {
        }

        public NorreZoSP2010ConnectorContentLibrary(string solutionName)
            : base(solutionName)
        {

        }

        public override void Install(string filePath, string version)
        {
            // Only logs the request; no install work is done here or in the base.
            mLog.Debug("ConnectorConentLibrary0071\r\n" + string.Format(@"Install solution({0}), Version ({1}).", filePath, version));
        }

        public override void Uninstall(bool deleteSolution)
        {
            mLog.Debug("ConnectorConentLibrary0078\r\n" + string.Format("Begin uninstall({0}).",deleteSolution));
            bool uninstallSuccess = false;// true or false
            try
            {
                // A new retraction is started only if none is already running; the wait below runs
                // either way.
                if (!IsJobRunning(SPSolutionDeploymentJobType.Retract))
                {
                    RetractSolution(false);
                }
                // Deletion is gated on this result, so a retraction that outlasts the budget
                // leaves the package in the farm; if an exception occurs first, the result stays
                // false for the end log.
                uninstallSuccess = WaitingJobComplete(JOBTIMEOUT, SPSolutionDeploymentJobType.Retract);
                if (deleteSolution)
                {
                    if (uninstallSuccess)
                    {
                        DeleteSolution();
                    }
                }
            }
            catch (Exception ex)
            {
                mLog.Error("ConnectorConentLibrary0094\r\n", ex);
            }
            mLog.Debug("ConnectorConentLibrary0089\r\n" + string.Format("End uninstall(result {0}).", uninstallSuccess?"success":"failed"));
        }

        public override void UpgradeBegin()
        {
            mLog.Debug("ConnectorConentLibrary0101\r\nUpgrade begin.");
        }

        public override void UpgradeEnd()
        {
            try
            {
                // 1800 * 1000 ms gives 1800000 / 2000 + 1 = 901 checks.
                bool upgradeResult = WaitingJobComplete(1800*1000, SPSolutionDeploymentJobType.Upgrade);//wait for 30 minutes;
                if (!upgradeResult)
                {
                    // Caught by the handler just below, so a timeout only produces an error log
                    // entry.
                    throw new TimeoutException(string.Format("Upgrade solution'{0}' timeout.", CONTENTLIBRARY_SOLUTIONNAME));
                }
            }
            catch (Exception ex)
            {
                mLog.Error("ConnectorConentLibrary0117\r\n", ex);
            }
            mLog.Debug("ConnectorConentLibrary0119\r\nUpgrade end.");
        }

        public override void Upgrading(string filePath)
        {
            try
            {
                // Starts the language pack upgrade job that UpgradeEnd later waits on.
                UpgradeConnectorSolution(filePath);
            }
            catch (Exception ex)
            {
                mLog.Error("ConnectorConentLibrary0117\r\n"+string.Format(@"File path({0}).",filePath), ex);
            }
        }

        private bool IsJobRunning(SPSolutionDeploymentJobType jobType)
        {
            try
            {
                // The SharePoint assembly is registered with Invoker because the job type below is
                // named only by string.
                Assembly ass = Assembly.GetAssembly(typeof(SPFarm));
                Invoker.AddTypeSearchAssembly(ass);
                uint lcid = 0u;
                // Looks up the job for this solution with lcid 0 on the local farm; a null result
                // means no job exists.
                SPJobDefinition job = (SPJobDefinition)Invoker.CallStaticMethod(@"Microsoft.SharePoint.Administration.SPSolutionDeploymentJobDefinition", "RetrieveJob", new object[] { CONTENTLIBRARY_SOLUTIONNAME.ToLower(), new Guid(CONTENTLIBRARY_SOLUTIONID), lcid, SPFarm.Local });
                if (job != null)
                {
                    // True only when the job's DeploymentType matches the kind asked for, so a
                    // running job of another kind counts as not running.
                    SPSolutionDeploymentJobType _jobType = (SPSolutionDeploymentJobType)Invoker.GetProperty(job, @"DeploymentType");
                    if (_jobType == jobType)
                    {
                        return true;
                    }
                }

            }
            catch (Exception e)
            {
                // A failed lookup reads as "not running", which ends any wait loop at once.
                mLog.Warn("ContentLibrary0158\r\n",e);
            }
            return false;
        }

        private bool WaitingJobComplete(int timeOut, SPSolutionDeploymentJobType jobType)
        {
            mLog.Debug("ConnectorConentLibrary0165\r\n" + string.Format(@"Wait for job({0}) complete begin.",jobType.ToString()));
            // This is the number of polls, at most 2 s apart. For JOBTIMEOUT it is 360000 / 2000 +
            // 1 = 181. The logged time is checkTimes * 2000, which is the unused part of the budget.
            int checkTimes = timeOut / SLEEPINTERVAL + 1;
            // The job is checked before each sleep, so a job that is not running at entry returns
            // true with no wait.
            for (; IsJobRunning(jobType) && checkTimes > 0; checkTimes--)
            {
                Thread.Sleep(SLEEPINTERVAL);
            }
            mLog.Debug("ConnectorConentLibrary0172\r\n" + string.Format(@"Wait for job({0}) complete end.TotalTime:{1}/{2},", jobType.ToString(), checkTimes*SLEEPINTERVAL,timeOut));
            // checkTimes is still above zero only if the job ended before the polls ran out.
            if (checkTimes > 0)
            {
                return true;
            }
            return false;
        }

        private void UpgradeConnectorSolution(string filePath)
        {
            mLog.Debug("ContentLibrary0181\r\n" + string.Format("Upgrade connector solution begin.FilePath({0})", filePath));
            try
            {
                uint lcid = 0u;
                // If an upgrade job already exists, the method returns from inside the try, so the
                // end log below is not written.
                if (IsJobRunning(SPSolutionDeploymentJobType.Upgrade))
                { 
                    return;
                }
                SPSolution solution = SPFarm.Local.Solutions[CONTENTLIBRARY_SOLUTIONNAME];
                
                // lcid stays 0, so the pack keyed "0" is used. Its upgrade is scheduled to start
                // now. A missing package throws here, and the exception is only logged.
                SPSolutionLanguagePack langPack = solution.LanguagePacks[lcid.ToString()];
                langPack.Upgrade(filePath, DateTime.Now);
                
            }
            catch (Exception ex)
            {
                mLog.Error("ContentLibrary0196\r\n", ex);
            }
            mLog.Debug("ContentLibrary0198\r\n" + string.Format("Upgrade connector solution end.FilePath({0})", filePath));
        }

        /// <summary>
        /// One static logger for the class, resolved from the declaring type at type load.
        /// </summary>
        private static EvtaBex mLog = EvtaBex.GetInstance(MethodBase.GetCurrentMethod().DeclaringType);
    }
}

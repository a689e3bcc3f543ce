/*
 * Manages the lifecycle of one farm solution package and of farm feature definitions: adding,
 * deploying, retracting, deleting and upgrading the package. The solution is found by name in
 * SPFarm.Local.Solutions and cached in mSolution, which CheckSolution reloads before each retract,
 * deploy or delete. Deploy and retract target either every web application or, when
 * mIsGloballyDeployed is false, the list built by GetAllWebContentUrls. Upgrades are serialised
 * across processes by a farm property used as a lock: SetFarmProperty adds the key only when it is
 * absent, callers retry until it succeeds, and RemoveFarmProperty releases it in a finally block.
 * Errors in most steps are logged and swallowed, so callers see a failure only in the log or in
 * later state checks.
 */
namespace DradaLio
{
    using System;
    using System.Collections.ObjectModel;
    using System.Reflection;
    using System.Threading;
    using Ralmeno.Sms;
    using Microsoft.SharePoint;
    using Microsoft.SharePoint.Administration;

    public class AveSolutionBase
    {
        protected static EvtaBex mLog = EvtaBex.GetInstance(typeof(AveSolutionBase));

        /// <summary>
        /// Pause in milliseconds between polls in GetRealSolution and WaitingJobComplete.
        /// </summary>
        protected const int SLEEPINTERVAL = 2000;

        protected const int JOBTIMEOUT = 300000;
        
        /// <summary>
        /// Cached handle to the solution in the farm store. It is null until GetSolution or
        /// AddSolution succeeds, and DeleteSolution sets it back to null.
        /// </summary>
        protected SPSolution mSolution;

        protected string mSolutionName = string.Empty;

        /// <summary>
        /// When true, GetAllWebContentUrls also adds the Central Administration web application to
        /// the target list.
        /// </summary>
        protected bool mDepoyToCA;

        /// <summary>
        /// Id of the cached solution, passed to the deployment job lookup in IsJobRunning.
        /// </summary>
        protected Guid mSolutionID;
        
        protected Collection<SPWebApplication> mDeployedWebApp;

        /// <summary>
        /// Version tag that AddSolution writes to the solution's "version" property and that
        /// GetRealSolution waits for. Install and Upgrade set it.
        /// </summary>
        protected string mVersion = string.Empty;

        /// <summary>
        /// Name of the farm property used as the cross-process upgrade lock. For example, a
        /// solution named "a.wsp" gives "a.wsp Install Status". It stays empty when no name was
        /// given.
        /// </summary>
        protected string mFarmPropertyKey = string.Empty;

        /// <summary>
        /// When true, deploy and retract calls leave out the web application list.
        /// </summary>
        protected bool mIsGloballyDeployed;

        public AveSolutionBase()
        { }

        public AveSolutionBase(string solutionName)
        {
            this.mSolutionName = solutionName;
            this.mFarmPropertyKey = string.IsNullOrEmpty(this.mSolutionName) ? string.Empty : string.Format("{0} Install Status", this.mSolutionName);
            // The lookup happens at construction. A missing solution only logs a warning and
            // leaves mSolution null, which Upgrade later checks.
            this.GetSolution(solutionName);
        }

        /// <summary>
        /// Loads the named solution into mSolution and mSolutionID. If the lookup yields null,
        /// reading Id throws. That exception is logged rather than rethrown, so callers must check
        /// mSolution for null themselves.
        /// </summary>
        protected void GetSolution(string solutionName)
        {
            try
            {
                SPFarm farm = SPFarm.Local;
                this.mSolution = farm.Solutions[solutionName];
                this.mSolutionID = this.mSolution.Id;
            }
            catch (Exception e)
            {
                mLog.Warn("Can't find the solution, solution name: " + solutionName + ". Exception: " + e.ToString());
            }
        }

        /// <summary>
        /// Builds the target web application list for deploy and retract. Content web applications
        /// are added only when the local server runs an online content service instance. The inner
        /// loop adds every content web application that has at least one IIS setting, and the break
        /// stops after the first matching instance so no application is added twice. Each half has
        /// its own try, so a failure in one still returns what the other found; if both fail, the
        /// result is empty.
        /// </summary>
        protected Collection<SPWebApplication> GetAllWebContentUrls()
        {
            Collection<SPWebApplication> result = new Collection<SPWebApplication>();
            try
            {
                foreach (SPServiceInstance instance in SPWebService.ContentService.Instances)
                {
                    if (instance.Status == SPObjectStatus.Online && instance.Server.Equals(SPServer.Local))
                    {
                        foreach (SPWebApplication webapp in SPWebService.ContentService.WebApplications)
                        {
                            if (webapp.IisSettings.Count > 0)
                            {
                                result.Add(webapp);
                            }
                        }

                        break;
                    }
                }
            }
            catch (Exception e)
            {
                mLog.Warn("Error when get content web application. Reason:" + e.ToString());
            }

            try
            {
                // The administration application is appended only when mDepoyToCA is set and the
                // local server hosts an online administration instance.
                if (this.mDepoyToCA)
                {
                    foreach (SPServiceInstance instance in SPWebService.AdministrationService.Instances)
                    {
                        if (instance.Status == SPObjectStatus.Online && instance.Server.Equals(SPServer.Local))
                        {
                            result.Add(SPAdministrationWebApplication.Local);
                            break;
                        }
                    }
                }
            }
            catch (Exception e)
            {
                mLog.Warn("Error when get CA application. Reason:" + e.ToString());
            }
            
            return result;
        }

        /// <summary>
        /// Adds the package file to the farm store. When mVersion is set, it writes mVersion into
        /// the solution's "version" property and saves it with Update. On success, mSolutionName
        /// takes the name from the package. An ArgumentException is treated as the solution already
        /// existing, and the existing one is reloaded by the current mSolutionName. Other failures
        /// are only logged.
        /// </summary>
        protected void AddSolution(string filePath)
        {
            try
            {
                mLog.Info("Add Solution: " + filePath);
                SPFarm farm = SPFarm.Local;
                this.mSolution = farm.Solutions.Add(filePath);
                if (!string.IsNullOrEmpty(this.mVersion))
                {
                    if (this.mSolution.Properties.Contains("version") && !this.mSolution.Properties["version"].Equals(this.mVersion))
                    {
                        this.mSolution.Properties["version"] = this.mVersion;
                        this.mSolution.Update();
                    }
                    else
                    {
                        this.mSolution.Properties.Add("version", this.mVersion);
                        this.mSolution.Update();
                    }
                }
                this.mSolutionName = this.mSolution.Name;
            }
            catch (ArgumentException)
            {
                mLog.Info("The solution has existed. file path:" + filePath);
                this.GetSolution(this.mSolutionName);
            }
            catch (Exception e)
            {
                mLog.Warn("Can't add the solution, solution path: " + filePath + ". Exception: " + e.ToString());
            }
        }

        /// <summary>
        /// Resolves the solution through CheckSolution and records its name before deletion, so the
        /// log uses the store's name, then clears mSolution. Failures, including having no solution
        /// at all, are logged and swallowed.
        /// </summary>
        protected void DeleteSolution()
        {
            try
            {
                this.CheckSolution();
                this.mSolutionName = this.mSolution.Name;
                mLog.Info("Delete Solution: " + this.mSolutionName);
                this.mSolution.Delete();
                this.mSolution = null;
            }
            catch (Exception e)
            {
                mLog.Warn("Can't delete the solution, solution name: " + (this.mSolutionName == null ? "NULL" : this.mSolutionName) + ". Exception: " + e.ToString());
            }
        }

        /// <summary>
        /// Makes sure mSolution is set, reloading it by mSolutionName when it is null. Throws when
        /// there is no name or the reload still finds nothing. Every caller in this class catches
        /// the exception and logs it.
        /// </summary>
        protected void CheckSolution()
        {
            if (this.mSolution == null)
            {
                if (!string.IsNullOrEmpty(this.mSolutionName))
                {
                    this.GetSolution(this.mSolutionName);
                    if (this.mSolution != null)
                    {
                        return;
                    }
                }
                throw new Exception("Please specify the solution name");
            }
        }

        /// <summary>
        /// Retracts either on this server only (isLocal) or as a farm job scheduled at
        /// DateTime.Now. Per-application retraction is used unless mIsGloballyDeployed is set, with
        /// the list taken from GetAllWebContentUrls.
        /// </summary>
        protected void RetractSolution(bool isLocal)
        {
            try
            {
                this.CheckSolution();
                mLog.Info("Retract Solution: " + this.mSolution.Name);
                if (isLocal)
                {
                    if (!this.mIsGloballyDeployed)
                    {
                        this.mSolution.RetractLocal(this.GetAllWebContentUrls());
                    }
                    else
                    {
                        this.mSolution.RetractLocal();
                    }
                }
                else if (!this.mIsGloballyDeployed)
                {
                    this.mSolution.Retract(DateTime.Now, this.GetAllWebContentUrls());
                }
                else
                {
                    this.mSolution.Retract(DateTime.Now);
                }
            }
            catch (Exception e)
            {
                mLog.Warn("Can't retract the solution, solution name: " + (this.mSolutionName == null ? "NULL" : this.mSolutionName) + ". Exception: " + e.ToString());
            }
        }

        /// <summary>
        /// Full replace sequence: retract, delete, re-add from filePath, then deploy. Each step
        /// catches its own errors, so later steps still run after an earlier one fails.
        /// </summary>
        protected void UpgradeSolution(string filePath, bool isLocal)
        {
            mLog.Info("Upgrade Solution: " + filePath);
            this.RetractSolution(isLocal);
            this.DeleteSolution();
            this.AddSolution(filePath);
            this.DeploySolution(isLocal);
        }

        /// <summary>
        /// Mirrors RetractSolution: deploys locally or as a job starting now, to the web
        /// application list unless mIsGloballyDeployed is set. The first true asks for Web Part
        /// package assemblies to be installed globally, and the last true forces the deployment.
        /// </summary>
        protected void DeploySolution(bool isLocal)
        {
            try
            {
                this.CheckSolution();
                mLog.Info("Deploy Solution: " + this.mSolution.Name + ". Is Local: " + isLocal);
                if (isLocal)
                {
                    if (!this.mIsGloballyDeployed)
                    {
                        this.mSolution.DeployLocal(true, this.GetAllWebContentUrls(), true);
                    }
                    else
                    {
                        this.mSolution.DeployLocal(true, true);
                    }
                }
                else if (!this.mIsGloballyDeployed)
                {
                    this.mSolution.Deploy(DateTime.Now, true, this.GetAllWebContentUrls(), true);
                }
                else
                {
                    this.mSolution.Deploy(DateTime.Now, true, true);
                }
            }
            catch (Exception e)
            {
                mLog.Warn("Can't deploy the solution, solution name: " + (this.mSolutionName == null ? "NULL" : this.mSolutionName) + ". Exception: " + e.ToString());
            }
        }

        /// <summary>
        /// Stores the version so AddSolution can stamp it, then adds the package under elevated
        /// privileges. It only adds the package; deployment is left to the caller or to an
        /// override.
        /// </summary>
        public virtual void Install(string filePath, string version)
        {
            SPSecurity.CodeToRunElevated p = null;
            
            try
            {
                this.mVersion = version;
                mLog.Info("Installing solution, solution file path is " + filePath);
                if (p == null)
                {
                    p = new SPSecurity.CodeToRunElevated(() => { AddSolution(filePath); });
                }

                SPSecurity.RunWithElevatedPrivileges(p);
            }
            catch (Exception e)
            {
                mLog.Error("Error happened while Installing solution:" + filePath + ". Exception: " + e.ToString());
            }
        }

        /// <summary>
        /// Retracts from this server only. Together with Upgrading and UpgradeEnd it makes up the
        /// retract, replace and redeploy sequence.
        /// </summary>
        public virtual void UpgradeBegin()
        {
            mLog.Info("Begin Ugrading solution, solution name is " + this.mSolutionName);
            this.RetractSolution(true);
        }

        /// <summary>
        /// Replaces the package in the store while holding the farm-property lock. It retries
        /// SetFarmProperty every 5 seconds, then deletes and re-adds the package, and releases the
        /// lock in finally even if a step throws. GetRealSolution then waits for a solution
        /// carrying mVersion and throws if none appears in time.
        /// </summary>
        public virtual void Upgrading(string filePath)
        {
            try
            {
                mLog.Info("Ugrading solution, solution file path is " + filePath);
                // There is no limit on this wait; it ends only when this process adds the key
                // itself.
                while (true)
                {
                    if (this.SetFarmProperty())
                    {
                        break;
                    }

                    Thread.Sleep(5 * 1000);
                }

                this.DeleteSolution();
                this.AddSolution(filePath);
            }
            finally
            {
                this.RemoveFarmProperty();
            }

            this.GetRealSolution();
        }

        /// <summary>
        /// Returns the cached solution's Deployed flag. Returns false when there is no cached
        /// solution or when reading the flag throws.
        /// </summary>
        public virtual bool CheckSolutionDeployedStatus()
        {
            bool isDepoyed = false;
            try
            {
                if (this.mSolution != null)
                {
                    isDepoyed = this.mSolution.Deployed;
                }
            }
            catch (Exception e)
            {
                mLog.Info("Error when write farm properties, another process is running. Exception:" + e.ToString());
            }

            return isDepoyed;
        }

        /// <summary>
        /// True when the lock key exists in the farm properties, meaning some process holds the
        /// upgrade lock. Returns false on error.
        /// </summary>
        public virtual bool CheckUpgradeStatus()
        {
            bool isUpgrading = false;
            try
            {
                if (SPFarm.Local.Properties.ContainsKey(this.mFarmPropertyKey))
                {
                    isUpgrading = true;
                }
            }
            catch (Exception e)
            {
                mLog.Info("Error when write farm properties, another process is running. Exception:" + e.ToString());
            }

            return isUpgrading;
        }

        /// <summary>
        /// Asks Invoker to call RetrieveJob on SPSolutionDeploymentJobDefinition, a type found in
        /// the SharePoint assembly registered just before, passing the lower-cased solution name,
        /// the id, operation id 0 and the farm. Returns true only when a job exists and its
        /// DeploymentType equals jobType. A missing job or any exception gives false.
        /// </summary>
        public virtual bool IsJobRunning(SPSolutionDeploymentJobType jobType)
        {
            try
            {
                Invoker.AddTypeSearchAssembly(Assembly.GetAssembly(typeof(SPFarm)));
                UInt32 operationId = 0;
                SPJobDefinition job = (SPJobDefinition)Invoker.CallStaticMethod("Microsoft.SharePoint.Administration.SPSolutionDeploymentJobDefinition", "RetrieveJob", this.mSolutionName.ToLower(), mSolutionID, operationId, SPFarm.Local);
                if (job != null)
                {
                    SPSolutionDeploymentJobType currentJobType = (SPSolutionDeploymentJobType)Invoker.GetProperty(job, "DeploymentType");
                    if (currentJobType == jobType)
                    {
                        return true;
                    }
                }
            }
            catch (Exception e)
            {
                mLog.Warn(e.ToString());
            }

            return false;
        }

        /// <summary>
        /// Takes the cross-process upgrade lock by adding mFarmPropertyKey with the value
        /// "Upgrading" and saving the farm. Returns true only for the call that added the key. If
        /// the key already exists or saving throws, it returns false so the caller retries.
        /// </summary>
        public virtual bool SetFarmProperty()
        {
            bool succeedSet = false;
            try
            {
                SPFarm farm = SPFarm.Local;
                if (!farm.Properties.ContainsKey(this.mFarmPropertyKey))
                {
                    farm.Properties.Add(this.mFarmPropertyKey, "Upgrading");
                    farm.Update();
                    succeedSet = true;
                }
            }
            catch (Exception e)
            {
                mLog.Info("Error when write farm properties, another process is running. Exception:" + e.ToString());
            }

            return succeedSet;
        }

        /// <summary>
        /// Releases the upgrade lock. Unlike SetFarmProperty, it lets exceptions reach the caller.
        /// </summary>
        public virtual void RemoveFarmProperty()
        {
            SPFarm farm = SPFarm.Local;
            if (farm.Properties.ContainsKey(this.mFarmPropertyKey))
            {
                farm.Properties.Remove(this.mFarmPropertyKey);
                farm.Update();
            }
        }

        /// <summary>
        /// Polls up to 150 times, SLEEPINTERVAL apart (150 × 2000 ms = 300 s), until the named
        /// solution exists in the store and mSolution has a "version" property equal to mVersion.
        /// Throws once all attempts are used.
        /// </summary>
        public virtual void GetRealSolution()
        {
            SPFarm farm = SPFarm.Local;
            int retryTimes = 0;
            while (retryTimes < 150)
            {
                if (farm.Solutions[this.mSolutionName] != null && this.mSolution.Properties.ContainsKey("version") && this.mSolution.Properties["version"].Equals(this.mVersion))
                {
                    return;
                }

                retryTimes++;
                Thread.Sleep(SLEEPINTERVAL);
            }

            throw new Exception("Can't find the solution with correct version. Correct version is" + this.mVersion);
        }

        /// <summary>
        /// Last step of the upgrade sequence: redeploys on this server only.
        /// </summary>
        public virtual void UpgradeEnd()
        {
            mLog.Info("Ending upgrading solution, solution name is " + this.mSolutionName);
            this.DeploySolution(true);
        }
        
        /// <summary>
        /// Entry point for upgrades, run under elevated privileges. It returns early when no
        /// solution was found, upgrades in place through UpgradeV2 when the solution is deployed,
        /// and otherwise replaces it in the store through Upgrading.
        /// </summary>
        public virtual void Upgrade(string filePath,string version)
        {
            SPSecurity.CodeToRunElevated p = null;
            try
            {
                mLog.Info("Upgrade solution, solution file path is " + filePath);
                this.mVersion = version;
                if (p == null)
                {
                    p = new SPSecurity.CodeToRunElevated(() =>
                    {
                        if (this.mSolution == null)
                        {
                            mLog.Info(this.mSolutionName + " does not exist in solution store. ");
                            return;
                        }
                        if (this.CheckSolutionDeployedStatus())
                        {
                            this.UpgradeV2(filePath, version);
                        }
                        else
                        {
                            this.Upgrading(filePath);
                        }
                    });
                }

                SPSecurity.RunWithElevatedPrivileges(p);
            }
            catch (Exception e)
            {
                mLog.Error("Error happened while upgrading solution:" + filePath + ". Exception: " + e.ToString());
            }
        }

        /// <summary>
        /// In-place upgrade of a deployed solution. It returns at once if an upgrade job for the
        /// solution already exists. Otherwise it takes the farm-property lock, starts the upgrade
        /// through the language pack entry keyed by operationId (0), waits up to 600 s for the
        /// upgrade job to finish, and releases the lock in finally.
        /// </summary>
        public virtual void UpgradeV2(string filePath,string version)
        {
            bool lockTaken = false;
            try
            {
                mLog.Info("Upgrade solution begin.");
                UInt32 operationId = 0;

                if (this.IsJobRunning(SPSolutionDeploymentJobType.Upgrade))
                {
                    return;
                }

                while (true)
                {
                    if (this.SetFarmProperty())
                    {
                        break;
                    }

                    Thread.Sleep(5 * 1000);
                }

                // Set only after the lock is won, so the finally block never removes a key that
                // another process holds.
                lockTaken = true;

                this.mSolution.LanguagePacks[operationId.ToString()].Upgrade(filePath, DateTime.Now);

                //wait for timer job complete. Max time wait is 600 second.
                try
                {
                    // A timeout is logged and not rethrown, so the method returns normally and the
                    // lock is still released.
                    if (!this.WaitingJobComplete(600000, SPSolutionDeploymentJobType.Upgrade))
                    {
                        throw new TimeoutException(string.Format("Upgrade solution'{0}' timeout.", mSolutionName));
                    }
                }
                catch (Exception e)
                {
                    mLog.Error(e.ToString());
                }

                mLog.Info("Upgrade solution End.");
            }
            catch (Exception e)
            {
                mLog.Error("Error happened while upgrading solution:" + filePath + ". Exception: " + e.ToString());
            }
            finally
            {
                if (lockTaken)
                {
                    this.RemoveFarmProperty();
                }
            }
        }

        /// <summary>
        /// Wait for job complete. If return false, not finished.
        /// </summary>
        private bool WaitingJobComplete(int timeOut, SPSolutionDeploymentJobType jobType)
        {
            // Allows timeOut / SLEEPINTERVAL + 1 polls; for 600000 ms that is 301 polls, 2 s
            // apart. The result is true when the job disappeared while polls remained. It is false
            // once loopTime reaches 0, even if the job ended during the last sleep, because the
            // loop stops without checking again.
            mLog.Debug(string.Format("Wait for job({0}) complete begin.", jobType.ToString()));
            int loopTime = timeOut / SLEEPINTERVAL + 1;
            while (this.IsJobRunning(jobType) && loopTime > 0)
            {
                --loopTime;
                Thread.Sleep(SLEEPINTERVAL);
            }

            mLog.Debug(string.Format("Wait for job({0}) complete end.TotalTime:{1}/{2},", jobType.ToString(), loopTime * SLEEPINTERVAL, timeOut));
            if (loopTime > 0)
            {
                return true;
            }
            else
            {
                return false;
            }
        }


        /// <summary>
        /// Retracts from this server only and, when deleteSolution is true, also removes the
        /// package from the store. Both run under elevated privileges.
        /// </summary>
        public virtual void Uninstall(bool deleteSolution)
        {
            SPSecurity.CodeToRunElevated p = null;

            try
            {
                mLog.Info("Uninstalling solution, solution name is " + this.mSolutionName + "; Is Delete Solution: " + deleteSolution.ToString());
                if (p == null)
                {
                    p = new SPSecurity.CodeToRunElevated(() =>
                    {
                        this.RetractSolution(true);
                        if (deleteSolution)
                        {
                            this.DeleteSolution();
                        }
                    });
                }

                SPSecurity.RunWithElevatedPrivileges(p);
            }
            catch (Exception e)
            {
                mLog.Error("Error happened while Uninstalling solution:" + this.mSolutionName + ". Exception: " + e.ToString());
            }
        }

        /// <summary>
        /// Installs a feature definition from featurePath into the farm, with the force flag set.
        /// Errors are logged.
        /// </summary>
        protected void InstallFeature(string featurePath)
        {
            SPSecurity.CodeToRunElevated p = null;
            try
            {
                if (p == null)
                {
                    p = new SPSecurity.CodeToRunElevated(() =>
                    {
                        mLog.Info("Install Feature: " + featurePath);
                        SPFarm farm = SPFarm.Local;
                        farm.FeatureDefinitions.Add(featurePath, Guid.Empty, true);
                    });
                }

                SPSecurity.RunWithElevatedPrivileges(p);
            }
            catch (Exception e)
            {
                mLog.Warn("Can't install the feature, feature path: " + featurePath + ". Exception: " + e.ToString());
            }
        }

        /// <summary>
        /// Activates the named farm feature definition at url by calling the non-public
        /// SPFeature.ActivateDeactivateFeatureAtScope through reflection. The leading true selects
        /// activation. The null target means the call only works because that method is static.
        /// </summary>
        protected void ActivateFeature(string featureName, string url)
        {
            SPSecurity.CodeToRunElevated p = null;
            try
            {
                if (p == null)
                {
                    p = new SPSecurity.CodeToRunElevated(() =>
                    {
                        mLog.Info("Activate Feature: " + featureName + ", Url:" + url);
                        SPFeatureDefinition featureDefinition = SPFarm.Local.FeatureDefinitions[featureName];
                        Type type = typeof(SPFeature);
                        MethodInfo method = type.GetMethod("ActivateDeactivateFeatureAtScope", BindingFlags.NonPublic | BindingFlags.Static | BindingFlags.Instance);
                        method.Invoke(null, new object[] { true, featureDefinition.Id, featureDefinition, url, true });
                    });
                }

                SPSecurity.RunWithElevatedPrivileges(p);
            }
            catch (Exception e)
            {
                mLog.Warn("Can't activate the feature, feature name: " + featureName + ", url: " + url + ". Exception: " + e.ToString());
            }
        }

        /// <summary>
        /// Same reflective call as ActivateFeature, with false as the first argument so the feature
        /// is deactivated.
        /// </summary>
        protected void DeactivateFeature(string featureName, string url)
        {
            SPSecurity.CodeToRunElevated p = null;
            try
            {
                if (p == null)
                {
                    p = new SPSecurity.CodeToRunElevated(() =>
                    {
                        mLog.Info("Deactivate Feature: " + featureName + ", Url:" + url);
                        SPFeatureDefinition featureDefinition = SPFarm.Local.FeatureDefinitions[featureName];
                        Type type = typeof(SPFeature);
                        MethodInfo method = type.GetMethod("ActivateDeactivateFeatureAtScope", BindingFlags.NonPublic | BindingFlags.Static | BindingFlags.Instance);
                        method.Invoke(null, new object[] { false, featureDefinition.Id, featureDefinition, url, true });
                    });
                }

                SPSecurity.RunWithElevatedPrivileges(p);
            }
            catch (Exception e)
            {
                mLog.Warn("Can't deactivate the feature, feature name: " + featureName + ", url: " + url + ". Exception: " + e.ToString());
            }
        }

        /// <summary>
        /// Removes the feature definition at featurePath from the farm, with the force flag set.
        /// Errors are logged.
        /// </summary>
        protected void UninstallFeature(string featurePath)
        {
            SPSecurity.CodeToRunElevated p = null;
            try
            {
                if (p == null)
                {
                    p = new SPSecurity.CodeToRunElevated(() =>
                    {
                        mLog.Info("Uninstall Feature: " + featurePath);
                        SPFarm farm = SPFarm.Local;
                        farm.FeatureDefinitions.Remove(featurePath, true);
                    });
                }

                SPSecurity.RunWithElevatedPrivileges(p);
            }
            catch (Exception e)
            {
                mLog.Warn("Can't uninstall the feature, feature path: " + featurePath + ". Exception: " + e.ToString());
            }
        }
    }
}

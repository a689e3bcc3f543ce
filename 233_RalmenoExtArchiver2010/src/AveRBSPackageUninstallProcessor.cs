/*
 * Uninstalls the RBS blob-store provider from this server in a fixed order. First it turns off RBS
 * on every content database whose active provider is the configured provider and moves its blobs
 * back into the database. Then it removes the provider from machine.config, removes the provider
 * DLL from the GAC, runs msiexec to remove the RBS binaries, and marks the local server property
 * as "false". Most steps catch and log their own exceptions, so a failed step does not stop the
 * steps after it. Paths and names come from the shared CommonUtility.mEnv and
 * CommonUtility.mConfig.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;

using Ralmeno.Common;
using System.Reflection;
using Microsoft.SharePoint.Administration;
using System.Configuration;
using Microsoft.Data.BlobStores;
using System.Diagnostics;
using System.IO;

namespace Ralmeno.ExtArchiver2010
{
    public class AveRBSPackageUninstallProcessor : INorreZoBlobStoreProcessor
    {
        /// <summary>
        /// One logger per type, keyed by the declaring type found through reflection.
        /// </summary>
        static EvtaBex mLog = EvtaBex.GetInstance(MethodInfo.GetCurrentMethod().DeclaringType);

        public void Process()
        {
            mLog.Log(JallaZa.Info, "Enter NorreZo.SP2010.RBS.Install.exe. Start to Unstall.");

            // Runs first, while the provider's machine.config entry and GAC assembly are still in
            // place for the migration.
            DiableRBSInAllDB();
            RemoveProviderConfiguration();
            UninstallProviderDllFromGAC();
            RemoveRBSBinaries();
            WriteServerProperty();            
        }

        /// <summary>
        /// Remove provider configuration from machine.config file
        /// </summary>
        private void RemoveProviderConfiguration()
        {
            mLog.Log(JallaZa.Info, "Remove provider configuration.");

            try
            {
                Configuration machineCon = ConfigurationManager.OpenMachineConfiguration();
                // Removes the blob store entry named by ProviderName from the machine-level
                // configuration, and Save writes the change back to disk; any failure is logged
                // and uninstall goes on.
                BlobStoreConfiguration.RemoveBlobStore(machineCon, CommonUtility.mConfig.ProviderName);
                machineCon.Save();
            }
            catch (System.Exception ex)
            {
                mLog.Log(JallaZa.Error, "An error occurred when removing provider machine.config", ex.ToString());
            }
        }
        
        /// <summary>
        /// Uninstall provider dll from GAC
        /// </summary>
        private void UninstallProviderDllFromGAC()
        {
            mLog.Log(JallaZa.Info, "Uninstall provider dll from GAC.");

            try
            {
                AveGACUtil gac = new AveGACUtil();
                // The path is the root bin dir with any trailing backslash trimmed plus one
                // backslash and the DLL name, so "C:\App\bin\" and "C:\App\bin" both give
                // "C:\App\bin\" followed by the DLL name.
                gac.RemoveAssembly(CommonUtility.mEnv.mRootBinDir.TrimEnd('\\') + "\\" + CommonUtility.mConfig.DllName);
            }
            catch (System.Exception ex)
            {
                mLog.Log(JallaZa.Error, "An error ocurred when uninstalling provider dll from GAC.", ex.ToString());
            }
        }

        /// <summary>
        /// Remove RBS Binaries.
        /// </summary>
        private void RemoveRBSBinaries()
        {
            mLog.Log(JallaZa.Info, "Start to uninstall RBS Binaries.");

            string fileName = string.Empty;
            // When both installers exist, RBS_x64.msi is chosen over RBS.msi.
            if (System.IO.File.Exists(CommonUtility.mEnv.mRootBinDir.TrimEnd('\\') + "\\" + "RBS_x64.msi"))
            {
                fileName = "RBS_x64.msi";
            }
            else if (System.IO.File.Exists(CommonUtility.mEnv.mRootBinDir.TrimEnd('\\') + "\\" + "RBS.msi"))
            {
                fileName = "RBS.msi";
            }

            // Neither installer found: log a warning and skip msiexec entirely.
            if(string.IsNullOrEmpty(fileName))
            {
                mLog.Warn("Cannot find file RBS_x64.msi or RBS.msi under path:" + CommonUtility.mEnv.mRootBinDir);

                return;
            }

            Process p = new Process();
            p.StartInfo.FileName = "msiexec";
            StringBuilder sb = new StringBuilder();
            // /qn runs with no UI and /x uninstalls the package named by the quoted path;
            // REMOVE=ALL removes all of its features.
            sb.Append(" /qn /x ");            
            sb.Append("\"" + CommonUtility.mEnv.mRootBinDir.TrimEnd('\\') + "\\" + fileName + " \"" + " REMOVE=ALL ");
            p.StartInfo.Arguments = sb.ToString();
            mLog.Log(JallaZa.Info, "msiexec " + sb.ToString());
            try
            {
                p.Start();
                // Blocks until msiexec exits, so the later steps run only after the binaries are
                // removed or the attempt ends.
                p.WaitForExit();
            }
            catch (System.Exception ex)
            {
                mLog.Log(JallaZa.Error, "An error occurred when uninstalling rbs binaries.", ex.ToString());
            }

            mLog.Log(JallaZa.Info,"Finished to uninstall RBS binaries.");
        }

        /// <summary>
        /// Disable rbs on any content database that is using it as the active provider.
        /// </summary>
        private void DiableRBSInAllDB()
        {
            mLog.Log(JallaZa.Info,"Disable rbs on content dbs.");

            try
            {
                // Visits every web application of the content service; each one has its own try,
                // so a failure in one web application is logged and the next is still processed.
                foreach (SPWebApplication webApp in SPWebService.ContentService.WebApplications)
                {
                    // Get the content databases that use the configured provider as the active provider.
                    string dbs = string.Empty;
                    try
                    {
                        // Selects only databases where RBS is installed and enabled and the active
                        // provider name equals the configured ProviderName, ignoring case.
                        IEnumerable<SPContentDatabase> dbsHasRBS = from SPContentDatabase item in webApp.ContentDatabases
                                                                   where item.RemoteBlobStorageSettings.Installed() && item.RemoteBlobStorageSettings.Enabled &&
                                                                   string.Compare(item.RemoteBlobStorageSettings.ActiveProviderName, CommonUtility.mConfig.ProviderName, true) == 0
                                                                   select item;


                        //disable rbs if db installed rbs.
                        IList<SPContentDatabase> dbs4Enable = dbsHasRBS.ToList();
                        if (dbs4Enable.Count > 0)
                        {
                            for (int i = 0; i < dbs4Enable.Count; i++)
                            {
                                SPContentDatabase cdb = dbs4Enable[i];
                                // After closing the connections for the database, Disable RBS for the database hosting the RBS Tables
                                CommonUtility.ClosePool(cdb.DatabaseConnectionString);                                
                                // The next lines stop new blobs from going out: a minimum size of
                                // long.MaxValue means no blob reaches the threshold, and an empty
                                // name clears the active provider.
                                SPRemoteBlobStorageSettings rbsSetting = cdb.RemoteBlobStorageSettings;
                                rbsSetting.MinimumBlobStorageSize = long.MaxValue;
                                rbsSetting.SetActiveProviderName("");
                                // The settings are saved before Migrate, so no new blobs are sent
                                // to the external store while existing ones are moved back.
                                cdb.Update();
                                // Moves blobs held by the external store back into the content database.
                                rbsSetting.Migrate();
                            }
                        }
                    }
                    catch (System.Exception ex)
                    {
                        mLog.Log(JallaZa.Warn, "An error occurred when disabling rbs on content database " + dbs, ex.ToString());
                        continue;
                    }                   
                }
            }
            catch (System.Exception ex)
            {
                mLog.Log(JallaZa.Warn,"An error occurred when disabling rbs on content dbs.", ex.ToString());
            }

        }

        /// <summary>
        /// Write "AveSPBlobStore" property in server
        /// </summary>
        private void WriteServerProperty()
        {
            // The property is only changed when it already exists; a server without the key gets
            // no new entry.
            if (SPServer.Local.Properties.ContainsKey("AveSPBlobStore"))
            {
                SPServer.Local.Properties["AveSPBlobStore"] = "false";
                SPServer.Local.Update();
            }
        }

    }
}

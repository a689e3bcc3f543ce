/*
 * Turns on remote blob storage for each ticked content database on the background worker, using
 * the same 0/1/2 progress protocol as the disable path. Before each database it writes the web
 * application's URL and Id and the database's name and Id into CommonUtility.mConfig. It then runs
 * the installer and re-reads the settings until RBS is enabled with the configured provider.
 * FinishedProcessEnalbe renders the progress codes on the UI thread.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Windows.Forms;
using Microsoft.SharePoint.Administration;

namespace Ralmeno.ExtArchiver2010
{
    public partial class MainWindow
    {
        #region RBS Enable

        void StartProcessEnable()
        {
            backworker.ReportProgress(0);
            CommonUtility.Init();
            foreach (TreeNode webappNode in cdbView.Nodes[0].Nodes)
            {
                for (int i = 0; i < webappNode.Nodes.Count; i++)
                {
                    TreeNode node = webappNode.Nodes[i];
                    if (!node.Checked)
                        continue;

                    backworker.ReportProgress(1, new AppendInfo { AppendText = "\n" + webappNode.Text + ": " + node.Text + "\n", AppendColor = System.Drawing.Color.Blue });

                    var db = (SPContentDatabase)node.Tag;
                    if (db == null)
                    {
                        backworker.ReportProgress(1, new AppendInfo { AppendText = "Cannot load the content database.", AppendColor = System.Drawing.Color.Red });
                        continue;
                    }

                    if (!InstallationChecker.AssemblyInstalled)
                    {
                        backworker.ReportProgress(1, new AppendInfo { AppendColor = System.Drawing.Color.Red, AppendText = "Cannot find the RBS assembly." });
                        continue;
                    }

                    // The web application node's Tag is "url#guid", built by BrowserWorkerStart;
                    // splitting at the first '#' gives the URL and the Id. Without a '#', mConfig
                    // keeps the values from the previous database. A Guid that fails to parse
                    // skips this database after logging a warning.
                    string webappUrl = webappNode.Tag.ToString();
                    if (webappUrl.Contains('#'))
                    {
                        try
                        {
                            CommonUtility.mConfig.webAppURL = webappUrl.Substring(0, webappUrl.IndexOf('#'));
                            CommonUtility.mConfig.webAppID = new Guid(webappUrl.Substring(webappUrl.IndexOf('#') + 1));
                        }
                        catch (Exception ex)
                        {
                            mLog.Warn("Error occurred when Write WebAppInfo", ex);
                            continue;
                        }
                    }

                    // The config now describes exactly this database, so the installer run below
                    // works against it.
                    CommonUtility.mConfig.DBName = db.Name;
                    CommonUtility.mConfig.DBID = db.Id;

                    // retryTime counts corrective passes; -1 marks an installer exception and ends
                    // the loop as a failure on the same pass.
                    int retryTime = 0;
                    while (true)
                    {
                        // The installer runs only while RBS is off or another provider is active;
                        // provider names are compared case-insensitively.
                        if (!db.RemoteBlobStorageSettings.Enabled ||
                            string.Compare(db.RemoteBlobStorageSettings.ActiveProviderName, CommonUtility.mConfig.ProviderName, true) != 0)
                        {
                            try
                            {
                                var installer = new Installer();
                                installer.Run(db.DatabaseConnectionString, db);
                            }
                            catch (Exception ex)
                            {
                                mLog.Warn("Error occurred when enabling RBS", ex);
                                retryTime = -1;
                            }
                        }

                        SPRemoteBlobStorageSettings settings = db.RemoteBlobStorageSettings;
                        if (settings.Enabled &&
                            string.Compare(settings.ActiveProviderName, CommonUtility.mConfig.ProviderName, true) == 0)
                        {
                            backworker.ReportProgress(1, new AppendInfo { AppendColor = System.Drawing.Color.Green, AppendText = "RBS  is enabled in this content database." });
                            break;
                        }
                        if (retryTime == -1)
                        {
                            backworker.ReportProgress(1, new AppendInfo { AppendText = "Cannot enable RBS in this content database.", AppendColor = System.Drawing.Color.Red });
                            break;
                        }

                        // Allows up to three corrective passes. Each raises MinimumBlobStorageSize
                        // to long.MaxValue and makes the configured provider active, then loops to
                        // re-check and reinstall if RBS is still not enabled. The pass that sees
                        // retryTime 3 reports failure, so the installer runs at most four times.
                        if (retryTime < 3)
                        {
                            ++retryTime;
                            settings.MinimumBlobStorageSize = long.MaxValue;
                            settings.SetActiveProviderName(CommonUtility.mConfig.ProviderName);
                        }
                        else
                        {
                            backworker.ReportProgress(1, new AppendInfo { AppendText = "Cannot enable RBS in this content database.", AppendColor = System.Drawing.Color.Red });
                            break;
                        }
                    }

                    // Replaces the node's tag with a freshly fetched database with the same Id, so
                    // later status checks read its current settings.
                    var webapp = SPWebApplication.Lookup(new Uri(webappNode.Text));
                    List<SPContentDatabase> dblist = webapp.ContentDatabases.OfType<SPContentDatabase>().Where(item => item.Id == db.Id).ToList();
                    if (dblist.Count > 0)
                        node.Tag = dblist[0];
                }
            }

            backworker.ReportProgress(2);
        }

        void FinishedProcessEnalbe(ProgressChangedEventArgs e)
        {
            // Uses the same mapping as the disable path: 0 locks the buttons, shows the bar and
            // prints the machine name; 1 appends a colored line; 2 restores the buttons.
            switch (e.ProgressPercentage)
            {
                case 0:
                    SetAllButtionState(false);
                    ActiveProcessBar();
                    txtEnableStatusResult.Text = string.Empty;
                    AppendTextEx(txtEnableStatusResult, Environment.MachineName + "\n", System.Drawing.Color.Blue);
                    break;
                case 1:
                    var info = (AppendInfo)e.UserState;
                    AppendTextEx(txtEnableStatusResult, info.AppendText, info.AppendColor);
                    break;
                case 2:
                    DisactiveProcessBar();
                    SetAllButtionState(true);
                    break;
            }
        }

        #endregion
    }
}

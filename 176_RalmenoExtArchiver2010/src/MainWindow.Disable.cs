/*
 * Turns off remote blob storage for each content database ticked in the tree. It runs on the
 * background worker and sends every message to the UI through ReportProgress. Progress 0 opens the
 * run, each progress 1 carries an AppendInfo line to print in color, and progress 2 closes it;
 * FinishedProcessDisable turns those codes back into output and button state. For each database it
 * retries the uninstaller until the active provider no longer matches the configured one, then
 * refreshes the node's tag from the farm.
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
        #region RBS Disable

        private void StartProcessDisable()
        {
            // Must come first so the UI clears the status box and locks the buttons before any
            // per-database line arrives.
            backworker.ReportProgress(0);
            // Loads CommonUtility.mConfig, whose ProviderName decides below whether disabling has
            // taken effect.
            CommonUtility.Init();
            // Databases sit only at the second tree level: the root is the machine, its children
            // are web applications, and their children carry an SPContentDatabase in Tag.
            foreach (TreeNode webappNode in cdbView.Nodes[0].Nodes)
            {
                for (int i = 0; i < webappNode.Nodes.Count; i++)
                {
                    TreeNode node = webappNode.Nodes[i];
                    if (!node.Checked)
                        continue;

                    backworker.ReportProgress(1, new AppendInfo { AppendColor = System.Drawing.Color.Blue, AppendText = "\n" + webappNode.Text + ": " + node.Text + "\n" });

                    var db = (SPContentDatabase)node.Tag;
                    if (db == null)
                    {
                        backworker.ReportProgress(1, new AppendInfo { AppendColor = System.Drawing.Color.Red, AppendText = "Cannot load the content database." });
                        continue;
                    }

                    if (!InstallationChecker.AssemblyInstalled)
                    {
                        backworker.ReportProgress(1, new AppendInfo { AppendColor = System.Drawing.Color.Red, AppendText = "Cannot find the RBS assembly." });
                        continue;
                    }

                    // Allows up to four uninstall attempts: retryTime goes 0, 1, 2, 3 and the pass
                    // that sees 3 gives up. Exceptions from the first three attempts are
                    // swallowed, and only the fourth failure's message is shown.
                    int retryTime = 0;
                    bool tablesNotInstalled = false;

                    while (true)
                    {
                        // Missing RBS tables mean there is nothing to uninstall, so the database
                        // is skipped and the tag refresh below does not run.
                        if (!db.RemoteBlobStorageSettings.Installed())
                        {
                            backworker.ReportProgress(1, new AppendInfo { AppendColor = System.Drawing.Color.Red, AppendText = "RBS tables have not been installed in this content database." });
                            tablesNotInstalled = true;
                            break;
                        }

                        try
                        {
                            var uninstaller = new Uninstaller();
                            uninstaller.Run(db.DatabaseConnectionString, db.Id, db, webappNode.Text);
                        }
                        catch (Exception ex)
                        {
                            if (retryTime >= 3)
                            {
                                backworker.ReportProgress(1, new AppendInfo { AppendColor = System.Drawing.Color.Red, AppendText = ex.Message });
                            }
                        }

                        // Settings are read again after the uninstall attempt; success means the
                        // active provider now differs from the configured name, for example
                        // because it was cleared.
                        SPRemoteBlobStorageSettings settings = db.RemoteBlobStorageSettings;

                        if (settings.ActiveProviderName != CommonUtility.mConfig.ProviderName)
                        {
                            backworker.ReportProgress(1, new AppendInfo { AppendColor = System.Drawing.Color.Red, AppendText = "RBS has been disabled in this content database." });
                            break;
                        }

                        if (retryTime == -1)
                        {
                            break;
                        }

                        if (retryTime < 3)
                        {
                            ++retryTime;
                        }
                        else
                        {
                            backworker.ReportProgress(1, new AppendInfo { AppendText = "Cannot disable RBS in this content database.", AppendColor = System.Drawing.Color.Red });
                            break;
                        }
                    }

                    if (tablesNotInstalled)
                        continue;

                    // Swaps in a freshly fetched database object with the same Id, from the web
                    // application named by the node text, so the node carries current RBS settings
                    // for later checks.
                    var webapp = SPWebApplication.Lookup(new Uri(webappNode.Text));
                    List<SPContentDatabase> dblist = webapp.ContentDatabases.OfType<SPContentDatabase>().Where(item => item.Id == db.Id).ToList();
                    if (dblist.Count > 0)
                        node.Tag = dblist[0];
                }
            }

            backworker.ReportProgress(2);
        }

        private void FinishedProcessDisable(ProgressChangedEventArgs e)
        {
            // Runs on the UI thread through BackworkProcessChanged and maps the codes sent by
            // StartProcessDisable.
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

/*
 * Holds the jobs the background worker runs for install, uninstall and browsing, plus the
 * UI-thread handlers for their progress. Install and uninstall each run one package processor and
 * report start (0), a green or red result line (1) and end (2). Browsing builds the machine, web
 * application and content database tree off the UI thread. It hands the finished root to the UI as
 * the state of progress 1, or the exception as progress 2. The tags it sets are what the enable,
 * disable and status paths later read.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;

namespace Ralmeno.ExtArchiver2010
{
    public partial class MainWindow
    {
        #region Install / Uninstall

        void InstallTask(BackgroundWorker backworker, DoWorkEventArgs e)
        {
            try
            {
                // Sits inside the try so that a failing CommonUtility.Init is reported as an
                // install failure, just like a failure from the processor.
                backworker.ReportProgress(0);
                CommonUtility.Init();
                AveRBSPackageProcessor processor = new AveRBSPackageProcessor();
                processor.Process();

                backworker.ReportProgress(1, new AppendInfo
                {
                    AppendColor = System.Drawing.Color.Green,
                    AppendText = "\nInstall successful."
                });
            }
            catch (Exception ex)
            {                
                backworker.ReportProgress(1, new AppendInfo
                {
                    AppendColor = System.Drawing.Color.Red,
                    AppendText = "\nInstall failed." + ex.Message
                });
            }

            // Sits outside the try, so the end signal that restores the buttons and hides the bar
            // is sent on success and failure alike.
            backworker.ReportProgress(2);
        }

        void UninstallTask(BackgroundWorker backworker, DoWorkEventArgs e)
        {
            try
            {
                backworker.ReportProgress(0);
                CommonUtility.Init();
                AveRBSPackageUninstallProcessor processor = new AveRBSPackageUninstallProcessor();
                processor.Process();

                backworker.ReportProgress(1, new AppendInfo
                {
                    AppendColor = System.Drawing.Color.Green,
                    AppendText = "\nUninstall successful."
                });
            }
            catch (Exception ex)
            {
                backworker.ReportProgress(1, new AppendInfo
                {
                    AppendColor = System.Drawing.Color.Red,
                    AppendText = "\nUninstall failed." + ex.Message
                });
            }

            backworker.ReportProgress(2);
        }

        void InstalledProcessChanged(BackgroundWorker backworker, int progressPercentage, object state)
        {
            switch (progressPercentage)
            {
                // Runs on the UI thread for both install and uninstall and writes into the
                // installation result box.
                case 0:
                    SetAllButtionState(false);
                    txtInstallationResult.Text = string.Empty;
                    AppendTextEx(txtInstallationResult, Environment.MachineName + "\n", System.Drawing.Color.Blue);
                    ActiveProcessBar();
                    break;
                case 1:
                    AppendInfo info = (AppendInfo)state;
                    AppendTextEx(txtInstallationResult, info.AppendText, info.AppendColor);
                    break;
                case 2:
                    DisactiveProcessBar();
                    SetAllButtionState(true);
                    break;
            }
        }       

        #endregion

        #region Browser

        void BrowserWorkerStart(BackgroundWorker backworker, DoWorkEventArgs e)
        {
            try
            {
                backworker.ReportProgress(0);
                var root = new TreeNode(Environment.MachineName);
                // The root Tag is only a marker; web application tags hold "url#id" and database
                // tags hold the SPContentDatabase itself.
                root.Tag = "Agent";

                CommonUtility.Init();
                var webService = Microsoft.SharePoint.Administration.SPWebService.ContentService;
                foreach (var webapp in webService.WebApplications)
                {
                    // The node text is the default-zone response URL, which the enable and disable
                    // paths pass to SPWebApplication.Lookup.
                    var webappNode = new TreeNode(webapp.AlternateUrls.GetResponseUrl(Microsoft.SharePoint.Administration.SPUrlZone.Default).Uri.ToString());
                    webappNode.Tag = webapp.AlternateUrls.GetResponseUrl(Microsoft.SharePoint.Administration.SPUrlZone.Default).Uri.ToString() + "#" + webapp.Id;
                    foreach (var cdb in webapp.ContentDatabases)
                    {
                        var cdbNode = new TreeNode(cdb.Name);
                        cdbNode.Tag = cdb;
                        webappNode.Nodes.Add(cdbNode);
                    }

                    root.Nodes.Add(webappNode);
                }
                
                // The tree is only built here and is attached to the TreeView in
                // BrowserProcessChanged. There is no separate end signal: progress 1 or 2 finishes
                // a browse.
                backworker.ReportProgress(1, root);
            }
            catch (Exception ex)
            {
                backworker.ReportProgress(2, ex);
            }
        }

        void BrowserProcessChanged(BackgroundWorker backworker, int progressPercentage, object state)
        {
            switch (progressPercentage)
            {
                // Starting a browse only locks the buttons; btnBrowse_Click has already set up the
                // placeholder and the progress bar.
                case 0:
                    SetAllButtionState(false);
                    break;
                case 1:
                    cdbView.CheckBoxes = true;
                    cdbView.Nodes.Clear();
                    cdbView.Nodes.Add((System.Windows.Forms.TreeNode)state);
                    SetAllButtionState(true);
                    DisactiveProcessBar();
                    break;
                // Leaves an empty tree, so TreeNotReady stays true until a browse succeeds.
                case 2:
                    SetAllButtionState(true);
                    DisactiveProcessBar();
                    cdbView.CheckBoxes = true;
                    cdbView.Nodes.Clear();
                    System.Windows.MessageBox.Show(((Exception)state).Message, "Failed", System.Windows.MessageBoxButton.OK, System.Windows.MessageBoxImage.Error);
                    break;
            }
        }

        #endregion
    }
}

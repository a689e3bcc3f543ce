/*
 * Holds the window's click handlers and the small UI helpers they share. The installation check
 * and the enable-status check run synchronously on the UI thread. Install, uninstall, browse,
 * enable and disable only set workType and hand off to StartBackWroker, which starts the
 * background worker. Enable, disable and the status check first require TreeNotReady to be false,
 * meaning a loaded tree with at least one ticked database. Output goes to RichTextBox controls
 * through AppendTextEx, which colors each appended piece.
 */
using System;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Forms;
using Microsoft.SharePoint.Administration;

namespace Ralmeno.ExtArchiver2010
{
    public partial class MainWindow
    {
        #region EventHandler
        private void btnInstallCheck_Click(object sender, RoutedEventArgs e)
        {
            txtInstallationResult.Text = txtInstallationResult.Text = "Please wait...";
            ActiveProcessBar();
            txtInstallationResult.Text = string.Empty;
            // Builds a report of five checks under one machine-name heading; each is a blue label
            // followed by a green "Installed." or a red reason saying what this agent cannot do.
            AppendTextEx(txtInstallationResult, Environment.MachineName + "\n\nRBS Assembly:", System.Drawing.Color.Blue);
            if (InstallationChecker.AssemblyInstalled)
            {
                AppendTextEx(txtInstallationResult, "\tInstalled.", System.Drawing.Color.Green);
            }
            else
            {
                AppendTextEx(txtInstallationResult, "\tNot installed.", System.Drawing.Color.Red);
            }

            AppendTextEx(txtInstallationResult, "\nRBS Maintainer:", System.Drawing.Color.Blue);
            if (InstallationChecker.MaintainerInstalled)
            {
                AppendTextEx(txtInstallationResult, "\tInstalled.", System.Drawing.Color.Green);
            }
            else
            {
                AppendTextEx(txtInstallationResult, "\tNot installed. Cannot run sync deletion on this agent", System.Drawing.Color.Red);
            }

            AppendTextEx(txtInstallationResult, "\nRBS Server Script:", System.Drawing.Color.Blue);
            if (InstallationChecker.ServerScriptInstalled)
            {
                AppendTextEx(txtInstallationResult, "\tInstalled.", System.Drawing.Color.Green);
            }
            else
            {
                AppendTextEx(txtInstallationResult, "\tNot installed. Cannot enable RBS on this agent.", System.Drawing.Color.Red);
            }

            AppendTextEx(txtInstallationResult, "\nRBS provider DLL:", System.Drawing.Color.Blue);
            if (InstallationChecker.CheckRBSProviderInGAC())
            {
                AppendTextEx(txtInstallationResult, "\tInstalled.", System.Drawing.Color.Green);
            }
            else
            {
                AppendTextEx(txtInstallationResult, "\tNot installed. Cannot enable RBS on this agent.", System.Drawing.Color.Red);
            }

            AppendTextEx(txtInstallationResult, "\nRBS configuration:", System.Drawing.Color.Blue);
            if (InstallationChecker.CheckMachineConfig())
            {
                AppendTextEx(txtInstallationResult, "\tInstalled.", System.Drawing.Color.Green);
            }
            else
            {
                AppendTextEx(txtInstallationResult, "\tNot installed. Cannot enable RBS on this agent.", System.Drawing.Color.Red);
            }

            DisactiveProcessBar();
        }

        private void btnInstall_Click(object sender, RoutedEventArgs e)
        {
            // workType must be set before the worker starts, because DoBackWork and
            // BackworkProcessChanged both switch on it.
            workType = BackWorkerType.Install;
            StartBackWroker();
        }

        private void btnUninstall_Click(object sender, RoutedEventArgs e)
        {
            workType = BackWorkerType.Uninstall;
            StartBackWroker();
        }

        private void btnBrowse_Click(object sender, RoutedEventArgs e)
        {
            SetAllButtionState(false);
            // Clears the tree and hides check boxes so the placeholder node cannot be ticked while
            // BrowserWorkerStart loads the farm.
            cdbView.Nodes.Clear();
            cdbView.CheckBoxes = false;
            ActiveProcessBar();
            cdbView.Nodes.Add("Please wait...");
            workType = BackWorkerType.Browse;
            StartBackWroker();
        }

        private void btnEnableCheck_Click(object sender, RoutedEventArgs e)
        {
            // With no tree or nothing ticked, only the heading is printed and nothing runs.
            if (TreeNotReady)
            {
                txtEnableStatusResult.Text = string.Empty;
                AppendTextEx(txtEnableStatusResult, Environment.MachineName + "\n", System.Drawing.Color.Blue);
                return;
            }

            SetAllButtionState(false);
            txtEnableStatusResult.Text = string.Empty;
            AppendTextEx(txtEnableStatusResult, Environment.MachineName + "\n", System.Drawing.Color.Blue);

            // Walks the web applications under the root, then their databases, and prints the
            // status of each ticked one.
            foreach (TreeNode webappNode in cdbView.Nodes[0].Nodes)
            {
                foreach (TreeNode node in webappNode.Nodes)
                {
                    if (!node.Checked)
                        continue;

                    AppendTextEx(txtEnableStatusResult, "\n" + webappNode.Text + ": " + node.Text + "\n", System.Drawing.Color.Blue);

                    // CheckEnableStatus codes are 0 enabled, 1 database not loaded, 2 assembly
                    // missing, 3 tables missing and 4 not enabled. Any exception becomes -1 and is
                    // shown like 4. Any other code prints nothing after the heading.
                    int result = 0;
                    try
                    {
                        // A null Tag casts to null here; a Tag of another type throws and is
                        // reported as -1.
                        result = EnableStatusProcessor.CheckEnableStatus((SPContentDatabase)node.Tag);
                    }
                    catch (Exception)
                    {
                        result = -1;
                    }

                    switch (result)
                    {
                        case 0:
                            AppendTextEx(txtEnableStatusResult, "RBS has already been enabled.", System.Drawing.Color.Green);
                            break;
                        case 1:
                            AppendTextEx(txtEnableStatusResult, "Cannot load the content database.", System.Drawing.Color.Red);
                            break;
                        case 2:
                            AppendTextEx(txtEnableStatusResult, "Cannot find the RBS assembly.", System.Drawing.Color.Red);
                            break;
                        case 3:
                            AppendTextEx(txtEnableStatusResult, "RBS tables have not been installed in this content database.", System.Drawing.Color.Red);
                            break;
                        case -1:
                        case 4:
                            AppendTextEx(txtEnableStatusResult, "RBS is not enabled in this content database.", System.Drawing.Color.Red);
                            break;
                        default:
                            break;
                    }
                }
            }

            SetAllButtionState(true);
            DisactiveProcessBar();
        }

        private void btnEnableRBS_Click(object sender, RoutedEventArgs e)
        {
            if (TreeNotReady)
            {
                txtEnableStatusResult.Text = string.Empty;
                AppendTextEx(txtEnableStatusResult, Environment.MachineName + "\n", System.Drawing.Color.Blue);
                return;
            }

            workType = BackWorkerType.Enable;
            StartBackWroker();
        }

        private void btnDisableRBS_Click(object sender, RoutedEventArgs e)
        {
            if (TreeNotReady)
            {
                txtEnableStatusResult.Text = string.Empty;
                AppendTextEx(txtEnableStatusResult, Environment.MachineName + "\n", System.Drawing.Color.Blue);
                return;
            }

            workType = BackWorkerType.Disable;
            StartBackWroker();
        }

        private void cdbView_AfterCheck(object sender, TreeViewEventArgs e)
        {
            // Pushes a node's check state down to its children. Setting Checked on a child raises
            // AfterCheck again, so ticking the root ticks every web application and database under
            // it.
            foreach (TreeNode node in e.Node.Nodes)
            {
                node.Checked = e.Node.Checked;
            }
        }
        #endregion

        #region Method
        void AppendTextEx(System.Windows.Forms.RichTextBox txtBox, string text, System.Drawing.Color color)
        {
            // Colors only the appended text. For example, if a box holding 10 characters gets
            // "abc", its length becomes 13 and the selection runs from 10 for 3 characters. The
            // selection stays on that span afterward.
            txtBox.AppendText(text);
            txtBox.Select(txtBox.Text.Length - text.Length, text.Length);
            txtBox.SelectionColor = color;
        }

        /// <summary>
        /// The progress row grows to 10 units and shows an indeterminate bar; DisactiveProcessBar
        /// shrinks it to 5 and collapses the bar.
        /// </summary>
        void ActiveProcessBar()
        {
            myProcessRow.Height = new GridLength(10);
            myProcess.Visibility = System.Windows.Visibility.Visible;
            myProcess.IsIndeterminate = true;
        }

        void DisactiveProcessBar()
        {
            myProcessRow.Height = new GridLength(5);
            myProcess.Visibility = System.Windows.Visibility.Collapsed;
            myProcess.IsIndeterminate = false;
        }

        /// <summary>
        /// While a job runs, sleeps on the UI thread for up to four one-second waits, processing
        /// pending dispatcher work after each one. If the job is still running, requests
        /// cancellation and does not start the new job.
        /// </summary>
        void StartBackWroker()
        {
            int busyWaitingTime = 0;
            while (backworker.IsBusy)
            {
                if (busyWaitingTime > 3)
                {
                    backworker.CancelAsync();
                    return;
                }
                System.Threading.Thread.Sleep(1000);
                // Pumping the dispatcher at background priority lets queued UI work, such as the
                // running job's ProgressChanged updates, be processed between waits.
                Dispatcher.Invoke(System.Windows.Threading.DispatcherPriority.Background, new Action(() => { }));
                ++busyWaitingTime;
            }
            // Reached only once the worker is idle, since RunWorkerAsync on a busy worker would
            // throw.
            backworker.RunWorkerAsync();
        }

        bool TreeNotReady
        {
            get
            {
                // Before the first browse there is no root node. The "Please wait..." placeholder
                // and a failed browse also count as not ready, since neither has ticked database
                // nodes.
                if (cdbView.Nodes.Count == 0)
                    return true;

                // Flattens the tree to its database level and keeps only the ticked database
                // nodes.
                var alldboList = (from webappNode in cdbView.Nodes[0].Nodes.OfType<TreeNode>()
                                      from cdbNode in webappNode.Nodes.OfType<TreeNode>()
                                      select new { webappNode, cdbNode })
                 .Where(e => e.cdbNode.Checked).Select(e => e.cdbNode).ToList();

                return alldboList == null || alldboList.Count == 0;
            }
        }

        void SetAllButtionState(bool enable)
        {
            // All seven buttons switch together, so none of them can start another operation while
            // one is running.
            btnInstallCheck.IsEnabled = enable;
            btnInstall.IsEnabled = enable;
            btnUninstall.IsEnabled = enable;

            btnEnableCheck.IsEnabled = enable;
            btnEnableRBS.IsEnabled = enable;
            btnDisableRBS.IsEnabled = enable;

            btnBrowse.IsEnabled = enable;
        }        

        #endregion
    }
}

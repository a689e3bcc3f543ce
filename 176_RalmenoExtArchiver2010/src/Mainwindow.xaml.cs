/*
 * Wires the window to one background worker and routes its work and progress by the workType
 * field. Window_Loaded unwraps the hosted Windows Forms controls and attaches the worker's
 * handlers. Button handlers set workType and start the worker, DoBackWork runs the matching job
 * off the UI thread, and BackworkProcessChanged hands each progress report to that job's UI
 * handler.
 */
using System.ComponentModel;
using System.Windows;

namespace Ralmeno.ExtArchiver2010
{
    /// <summary>
    /// Interaction logic for MainWindow.xaml
    /// </summary>
    public partial class MainWindow : Window
    {
        /// <summary>
        /// Both DoBackWork and BackworkProcessChanged read this, so it must stay unchanged while a
        /// job runs.
        /// </summary>
        private BackWorkerType workType;
        /// <summary>
        /// Receives warnings logged by the enable path.
        /// </summary>
        private static Ralmeno.Common.EvtaBex mLog = Ralmeno.Common.EvtaBex.GetInstance(System.Reflection.MethodBase.GetCurrentMethod().DeclaringType);

        #region Constructor

        public MainWindow()
        {
            InitializeComponent();
        }

        private void Window_Loaded(object sender, RoutedEventArgs e)
        {
            // The tree and both result boxes are Windows Forms controls inside host elements, so
            // they can be unwrapped only after the window has loaded.
            cdbView = (System.Windows.Forms.TreeView)cdbViewHost.Child;
            txtInstallationResult = (System.Windows.Forms.RichTextBox)txtInstallationResultHost.Child;
            txtEnableStatusResult = (System.Windows.Forms.RichTextBox)txtEnableStatusResultHost.Child;

            cdbView.AfterCheck += cdbView_AfterCheck;
            if (backworker == null)
            {
                backworker = new BackgroundWorker();
            }
            // ReportProgress and CancelAsync throw unless these flags are set.
            backworker.WorkerReportsProgress = true;
            backworker.WorkerSupportsCancellation = true;

            backworker.DoWork += DoBackWork;
            backworker.ProgressChanged += BackworkProcessChanged;
        }

        #endregion

        #region MainWindow Common

        private System.Windows.Forms.TreeView cdbView;  
        private System.Windows.Forms.RichTextBox txtInstallationResult;
        private System.Windows.Forms.RichTextBox txtEnableStatusResult;

        /// <summary>
        /// Static, so it is created once and shared by every MainWindow instance.
        /// </summary>
        internal static BackgroundWorker backworker = null;

        void DoBackWork(object sender, DoWorkEventArgs e)
        {
            switch (workType)
            {
                case BackWorkerType.Browse:
                    BrowserWorkerStart(backworker, e);
                    break;
                case BackWorkerType.Enable:
                    StartProcessEnable();
                    break;
                case BackWorkerType.Disable:
                    StartProcessDisable();
                    break;
                case BackWorkerType.Install:
                    InstallTask(backworker, e);
                    break;
                case BackWorkerType.Uninstall:
                    UninstallTask(backworker, e);
                    break;
                default:
                    break;
            }
        }

        /// <summary>
        /// ProgressChanged is raised on the UI thread that started the worker, so the handlers
        /// below may touch controls.
        /// </summary>
        void BackworkProcessChanged(object sender, ProgressChangedEventArgs e)
        {
            switch (workType)
            {
                case BackWorkerType.Browse:
                    BrowserProcessChanged(backworker, e.ProgressPercentage, e.UserState);
                    break;
                case BackWorkerType.Enable:
                    FinishedProcessEnalbe(e);
                    break;
                case BackWorkerType.Disable:
                    FinishedProcessDisable(e);
                    break;
                case BackWorkerType.Install:
                case BackWorkerType.Uninstall:
                    InstalledProcessChanged(backworker, e.ProgressPercentage, e.UserState);
                    break;
                default:
                    break;
            }
        }

        #endregion
    }
}

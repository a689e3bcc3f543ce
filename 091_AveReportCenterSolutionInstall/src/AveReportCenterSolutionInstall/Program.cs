/*
 * Entry point of the installer. With no arguments it calls the native runtime routine, shows a
 * welcome box and exits. Otherwise it reads the switches into local settings and flags, checks
 * user access, and then takes one of three paths chosen by the first argument: uninstall, update
 * of existing report data, or configuration followed by solution deployment. A failure in those
 * steps ends the process with exit code 9. Success is logged at the end.
 */
using System;
using System.Globalization;
using System.Windows.Forms;

namespace AveReportCenterSolutionInstall
{
    public class Program
    {
        static EvtaBex mLog = EvtaBex.Instance;

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        static void Main(string[] args)
        {
            try
            {
                // An interactive start with no arguments deploys nothing.
                if (args.Length == 0)
                {
                    EmRuntime__.__emruntime_gxxx();
                    MessageBox.Show("Welcome to NorreZo Report Center for SharePoint 2007. ");
                    return;
                }
                mLog.Info("Started to deploy Report Center Solution for SharePoint 2007", null);
                String sql_instance = "";
                String UserAccount = "";
                String Password = "";
                String IISinfo = "";
                int version = 0;
                bool forceInstall = false;
                bool loglevelinfo = true;
                bool noexistSql = false;
                bool noConfigureIIS = false;
                // A switch that takes a value consumes the next argument by advancing cur. The
                // (cur + 1) < count test means such a switch given last, with no value after it,
                // is ignored.
                int count = args.Length;
                int cur = 0;
                while (cur < count)
                {
                    // Switches match by case-insensitive prefix, so /sqlserver also counts as
                    // /SQL.
                    if (args[cur].Trim().StartsWith("/SQL", true, CultureInfo.CurrentCulture) && (cur + 1) < count)
                    {
                        cur++;
                        sql_instance = args[cur];
                    }
                    else if (args[cur].Trim().StartsWith("/ID", true, CultureInfo.CurrentCulture) && (cur + 1) < count)
                    {
                        cur++;
                        UserAccount = args[cur];
                    }
                    else if (args[cur].Trim().StartsWith("/PW", true, CultureInfo.CurrentCulture) && (cur + 1) < count)
                    {
                        cur++;
                        Password = args[cur];
                    }
                    else if (args[cur].Trim().StartsWith("/NOSQL", true, CultureInfo.CurrentCulture) && (cur + 1) < count)
                    {
                        cur++;
                        noexistSql = true;
                    }
                    else if (args[cur].Trim().StartsWith("/IIS", true, CultureInfo.CurrentCulture) && (cur + 1) < count)
                    {
                        cur++;
                        IISinfo = args[cur];
                    }
                    else if (args[cur].Trim().StartsWith("/NOIIS", true, CultureInfo.CurrentCulture) && (cur + 1) < count)
                    {
                        cur++;
                        noConfigureIIS = true;
                    }
                    else if (args[cur].Trim().TrimStart('/').StartsWith("UNINSTALL", true, CultureInfo.CurrentCulture))
                    {
                        EvtaBex.LogToConsole = true;
                        mLog.Info("Start to remove the solution file", null);
                    }
                    else if (args[cur].Trim().StartsWith("/UPGRADE", true, CultureInfo.CurrentCulture) && (cur + 1) < count)
                    {
                        cur++;
                        int result;
                        // A value that is not a number parses as 0, so /UPGRADE abc also sets
                        // UpgradeFlag.
                        int.TryParse(args[cur], out result);
                        version = result;
                        // Only 0 and 1 set UpgradeFlag, but version keeps any parsed value and is
                        // later passed to DeploySolution or UpdateExistReport.
                        if ((version == 0) || (version == 1))
                        {
                            AveReportSolutionDeploy.UpgradeFlag = true;
                        }
                    }
                    else if (args[cur].Trim().StartsWith("/FORCEINSTALL", true, CultureInfo.CurrentCulture))
                    {
                        forceInstall = true;
                    }
                    else if (args[cur].Trim().StartsWith("/LOGINFO", true, CultureInfo.CurrentCulture))
                    {
                        EvtaBex.LogToConsole = true;
                        // /LOGINFO turns on console output and makes the AveDataAccess constructor
                        // receive false.
                        loglevelinfo = false;
                    }
                    else if (args[cur].Trim().StartsWith("/UPDATE", true, System.Globalization.CultureInfo.CurrentCulture))
                    {
                        EvtaBex.LogToConsole = true;
                        mLog.Info("Start update default data to current version", null);
                    }
                    else if (args[cur].Trim().StartsWith("/WFDEPLOY", true, System.Globalization.CultureInfo.CurrentCulture) && (cur + 1) < count)
                    {
                        cur++;
                        int result;
                        int.TryParse(args[cur], out result);
                        version = result;
                        // /WFDEPLOY sets UpgradeFlag for 1 to 3. /UPGRADE and /WFDEPLOY both write
                        // version, so whichever comes later on the command line wins.
                        if ((version == 1) || (version == 2) || (version == 3))
                        {
                            AveReportSolutionDeploy.UpgradeFlag = true;
                        }
                    }
                    // Moves past the switch itself; switches that take a value have already moved
                    // past their value.
                    cur++;
                }
                try
                {
                    AveDataAccess dataAccess = new AveDataAccess(loglevelinfo);
                    // The /NOSQL flag is passed on as AveSolutionHelper.IsUpgrade.
                    AveSolutionHelper.IsUpgrade = noexistSql;
                    // The access check runs before all three paths.
                    dataAccess.CheckUserAccess();
                    // Only args[0] selects uninstall or update; the same word later in the line
                    // only turns on console logging. args.Length > 0 always holds here, because
                    // the empty case returned earlier.
                    if ((args.Length > 0) && args[0].Trim().TrimStart('/').StartsWith("UNINSTALL", true, CultureInfo.CurrentCulture))
                    {
                        new AveReportSolutionDeploy(false).Uninstall();
                    }
                    else if ((args.Length > 0) && args[0].Trim().StartsWith("/UPDATE", true, System.Globalization.CultureInfo.CurrentCulture))
                    {
                        UpdateDataHelper updateHelper = new UpdateDataHelper(sql_instance, UserAccount, Password);
                        updateHelper.UpdateExistReport(version);
                    }
                    else
                    {
                        // With no SQL instance, or with no account while
                        // AveDataAccess.AuthenticationMode is true, configuration is built without
                        // dataAccess. Otherwise the server, user and password are set on
                        // dataAccess and passed in.
                        if ((sql_instance == "") || ((UserAccount == "") && AveDataAccess.AuthenticationMode))
                        {
                            AveConfigurationSolution config = new AveConfigurationSolution(noConfigureIIS);
                            config.DoInstall();
                        }
                        else
                        {
                            dataAccess.DataSource = sql_instance;
                            dataAccess.UserName = UserAccount;
                            dataAccess.Password = Password;
                            AveConfigurationSolution config = new AveConfigurationSolution(dataAccess, noConfigureIIS);
                            config.DoInstall();
                        }
                        // Deployment runs only if DoInstall returns without throwing. forceInstall
                        // comes from /FORCEINSTALL.
                        new AveReportSolutionDeploy(forceInstall).DeploySolution(version);
                    }
                }
                catch (System.Threading.ThreadAbortException)
                {
                    throw;
                }
                catch (System.Threading.ThreadInterruptedException)
                {
                    throw;
                }
                catch (Exception)
                {
                    // Any other failure in the install steps exits with code 9 without being
                    // logged here, so the success message is never written.
                    System.Environment.Exit(9);
                }
            }
            catch (System.Threading.ThreadAbortException)
            {
                throw;
            }
            catch (Exception ex)
            {
                // Errors from argument parsing or from the no-argument start end up here. The
                // exception is logged, followed by a message about an incomplete package, and the
                // process exits with code 9.
                mLog.Error(ex, null);
                mLog.Info("The NorreZo_SP2007_ReportCenter.css is incomplete. Please get the complete installation package of NorreZo_SP2007_ReportCenter.css.", null);
                Environment.Exit(9);
            }
            // Reached only when nothing threw; the no-argument path has already returned.
            mLog.Info("Deployed successfully.", null);
        }
    }
}

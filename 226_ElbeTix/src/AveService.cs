/*
 * Wraps setup steps that run external programs: regsvr32 for a COM library, bundled helper
 * executables under the install path's bin folder, and stsadm commands that add, deploy, retract
 * and delete solutions or run other operations. Each method starts its processes hidden and waits
 * for each one to exit before starting the next, so multi-step methods run strictly in order. GAC
 * work goes through AveGAC1Util instead of a process. Failures are caught and logged rather than
 * thrown, so callers get no error signal except HasGACDll returning false, and several methods
 * change the process-wide current directory, which stays changed afterwards.
 */
using System;
using System.Diagnostics;

namespace ElbeTix
{
	/// <summary>
	/// Service 的摘要说明。
	/// </summary>
	public class AveService
	{
        /// <summary>
        /// 安装dsofile.dll
        /// </summary>
        public static void InstallDsofileDLL()
        {
            // /s suppresses regsvr32's dialogs and the quotes keep a path with spaces as one
            // argument; the success message is written once regsvr32 exits, whatever its exit
            // code.
            try
            {
                Process process = new Process();
                process.StartInfo.FileName = "regsvr32.exe";
                process.StartInfo.Arguments = "/s \""+GetParameter.getpath() + "bin\\dsofile.dll\"";
                // The working directory is the same bin folder that holds the library being
                // registered.
                process.StartInfo.WorkingDirectory = GetParameter.getpath() + "bin\\";
                process.StartInfo.CreateNoWindow = true;
                process.StartInfo.WindowStyle = ProcessWindowStyle.Hidden;
                process.Start();
                process.WaitForExit();
                process.Close();
                Form1.myLog.Info("Install dsofile.dll successful.");

            }
            catch (Exception ex)
            {
                Form1.myLog.Error("InstallDsofileDLL() error:" + ex.ToString());
            }

        }
        /// <summary>
        /// 卸载dsofile.dll
        /// </summary>
        public static void UnInstallDsofileDLL()
        {
            try
            {
                Process process = new Process();
                process.StartInfo.FileName = "regsvr32.exe";
                // /u makes regsvr32 unregister; this path is built from GetParameter.path rather
                // than from getpath().
                process.StartInfo.Arguments = "/s /u \"" + GetParameter.path + "bin\\dsofile.dll\"";
                process.StartInfo.WorkingDirectory = GetParameter.path + "bin\\";
                process.StartInfo.CreateNoWindow = true;
                process.StartInfo.WindowStyle = ProcessWindowStyle.Hidden;
                process.Start();
                process.WaitForExit();
                process.Close();
                Form1.myLog.Info("UnInstall dsofile.dll successful.");

            }
            catch (Exception ex)
            {
                Form1.myLog.Error("UnInstallDsofileDLL() error:" + ex.ToString());
            }
        }
        /// <summary>
        /// Install BlobCom
        /// </summary>
        /// <param name="argstr"></param>
        public static void BlobCom(string argstr)
        {
            try
            {
                System.Diagnostics.Process process = new System.Diagnostics.Process();
                // Form1.FlagSP10 picks which helper executable runs; both receive exactly the same
                // arguments.
                if (Form1.FlagSP10)
                {
                    process.StartInfo.FileName = GetParameter.getpath() + "bin\\DocAve.SP2010.Storage.Assist.exe";
                }
                else
                {
                    process.StartInfo.FileName = GetParameter.getpath() + "bin\\DocAveBlobComInstall.exe";
                }

                // The quoted install path is appended directly after argstr with no separator, so
                // any space between the two must come from argstr itself.
                process.StartInfo.Arguments = argstr + "\"" + GetParameter.getpath() + "\"";
                process.StartInfo.WindowStyle = ProcessWindowStyle.Hidden;
                // WaitForExit has no timeout, so the caller blocks until the helper ends.
                process.Start();
                process.WaitForExit();
                // Only the exact values "InstallBlobCom" and "install" log an install; every other
                // argstr logs an uninstall.
                if (argstr == "InstallBlobCom" || argstr == "install") //Install BlobCom
                {
                    Form1.myLog.Info("Install BlobCom Successful.");
                }
                else
                {
                    Form1.myLog.Info("UnInstall BlobCom Successful.");
                }

                
            }
            catch (Exception ex)
            {
                Form1.myLog.Error("BlobCom() error:" + ex.ToString());
            }
        }
        /// <summary>
        /// Install RBS
        /// </summary>
        /// <param name="argstr"></param>
        public static void RBSInstall(string argstr)
        {
            // Built before the try block, so an exception thrown by GetParameter.getpath() here
            // propagates to the caller instead of being logged.
            string str=GetParameter.getpath()+"bin\\DocAve.SP2010.Storage.RBSInstall.exe";
            try
			{
				System.Diagnostics.Process process=new System.Diagnostics.Process();
                process.StartInfo.FileName = str;
                // argstr is passed unchanged, and no success message is logged after the installer
                // exits.
                process.StartInfo.Arguments = argstr;
                process.StartInfo.WindowStyle=System.Diagnostics.ProcessWindowStyle.Hidden;
                process.Start();
                process.WaitForExit();
			}
			catch(Exception ex)
			{
                Form1.myLog.Error("InstallRBS() error:" + ex.ToString());
			}
        }
        /// <summary>
        /// 安装sitebin GAC 程序集
        /// </summary>
        /// <param name="GACFileName"></param>
        /// <param name="regPath"></param>
        /// <param name="el"></param>
        public static void InstallSiteBinGACDll(string GACFileName, string regPath, EvtaBex el)//InstallSiteBinGACDll
        {
            try
            {
                // A new AveGAC1Util is created per call; any error it throws is logged with the
                // file name and the caller is not told.
                AveGAC1Util gacUtil = new AveGAC1Util();
                // Unlike InstallGACDll, no bin folder is inserted: regPath "C:\Site\bin\" and name
                // "Foo" give "C:\Site\bin\Foo.dll".
                gacUtil.InstallAssembly(regPath + GACFileName + ".dll");
                Form1.myLog.Info("Install InstallSiteBinGACDll Successful:" + GACFileName + ".dll");
            }
            catch (Exception ex)
            {
                Form1.myLog.Error("InstallSiteBinGACDll() error:" + ex.ToString());
            }

        }

        /// <summary>
        /// 卸载sitebin GAC程序集
        /// </summary>
        /// <param name="GACFileName"></param>
        /// <param name="regPath"></param>
        /// <param name="el"></param>
        public static void UninstallSiteBinGACDll(string GACFileName, string regPath, EvtaBex el)
        {
            try
            {
                AveGAC1Util gacUtil = new AveGAC1Util();
                // Uses the same path shape as InstallSiteBinGACDll and the same log keys as
                // UninstallGACDll.
                gacUtil.RemoveAssembly(regPath + GACFileName + ".dll");
                Form1.myLog.Info(Form1.log.GetString("L0056", Form1.culture) + GACFileName);
            }
            catch (Exception ex)
            {
                // On failure the exception object is passed to the logger along with the assembly
                // name.
                Form1.myLog.Error(Form1.log.GetString("L0057", Form1.culture) + GACFileName, ex);
            }

        }

        /// <summary>
        /// 安装Sitebin设置
        /// </summary>
        /// <param name="path">安装路劲</param>
        /// <param name="uninstall">安装还是卸载</param>
        /// <param name="el"></param>
        public static void UninstallSiteBin(string path, string uninstall, EvtaBex el)
        {
            try
            {
                System.Diagnostics.Process process = new System.Diagnostics.Process();
                // Removing one trailing backslash gives a single separator before bin and keeps a
                // backslash from escaping the closing quote of the first argument: "C:\App\"
                // becomes "C:\App", so the program is C:\App\bin\TalneTo.exe with arguments
                // "C:\App" "uninstall".
                if (path.EndsWith("\\"))
                {
                    path = path.Substring(0, path.Length - 1);
                }
                process.StartInfo.FileName = path + "\\bin\\TalneTo.exe";
                process.StartInfo.Arguments = "\"" + path + "\" \"" + uninstall + "\"";
                process.StartInfo.WindowStyle = System.Diagnostics.ProcessWindowStyle.Hidden;
                process.Start();
                process.WaitForExit();
                // Logged after the program exits regardless of its exit code; a null path makes
                // EndsWith throw inside the try, and that exception is logged.
                Form1.myLog.Info("Uninstall SiteBin Successful.");
            }
            catch (Exception ex)
            {
                Form1.myLog.Error("UninstallSiteBin() error:" + ex.ToString());
            }

        }

        /// <summary>
        /// 安装webpart(2007环境)
        /// </summary>
        /// <param name="WebPartName"></param>
        /// <param name="regPath"></param>
        /// <param name="el"></param>
        public static void InstallWebpart(string WebPartName, string regPath, EvtaBex el)
        {
            try
            {
                // stsadm gets no working directory of its own and starts in the current one, so
                // the relative name given to -filename is found in regPath; the change stays in
                // effect for the whole process.
                System.IO.Directory.SetCurrentDirectory(regPath);
                string CommonProgramFiles = System.Environment.GetEnvironmentVariable("CommonProgramFiles");
                string STSADM = null;
                // Without FlagSP10 the 12 folder is used, even when no other version flag is set.
                if (Form1.FlagSP10)//if the system SP2010
                {
                    STSADM = CommonProgramFiles + "\\Microsoft Shared\\web server extensions\\14\\BIN\\STSADM.EXE";
                }
                else
                {
                    STSADM = CommonProgramFiles + "\\Microsoft Shared\\web server extensions\\12\\BIN\\STSADM.EXE";
                }
                // WebPartName is inserted unquoted, so a name containing spaces reaches stsadm as
                // several arguments.
                string Operation = "-o addsolution -filename " + WebPartName;
                System.Diagnostics.Process p = new System.Diagnostics.Process();
                p.StartInfo.Arguments = Operation;
                p.StartInfo.FileName = STSADM;
                p.StartInfo.CreateNoWindow = true;
                p.StartInfo.WindowStyle = ProcessWindowStyle.Hidden;
                p.Start();
                if (p != null)
                {
                    // Waiting here makes deploysolution start only after addsolution has exited.
                    p.WaitForExit();
                    p.Close();
                }


                // Deploys the solution added above, identified by the same WebPartName.
                string Operation1 = "-o deploysolution -local -allowGacDeployment -allcontenturls -name " + WebPartName;
                System.Diagnostics.Process p1 = new System.Diagnostics.Process();
                p1.StartInfo.Arguments = Operation1;
                p1.StartInfo.FileName = STSADM;
                p1.StartInfo.CreateNoWindow = true;
                p1.StartInfo.WindowStyle = ProcessWindowStyle.Hidden;
                p1.Start();
                if (p1 != null)
                {
                    p1.WaitForExit();
                    p1.Close();
                }
                // Logged after both commands have run, whatever their exit codes.
                Form1.myLog.Info(Form1.log.GetString("L0050", Form1.culture) + WebPartName);
            }
            catch (Exception ex)
            {
                Form1.myLog.Error(Form1.log.GetString("L0051", Form1.culture) + WebPartName, ex);
            }
        }

        /// <summary>
        /// 判读是否有GAC dll
        /// </summary>
        /// <param name="GACFileName"></param>
        /// <param name="regPath"></param>
        /// <param name="el"></param>
        /// <returns></returns>
        public static bool HasGACDll(string GACFileName, string regPath, EvtaBex el)
        {
            try
            {
                AveGAC1Util util = new AveGAC1Util();
                // The check message is logged before the lookup, so it appears even when the
                // lookup throws.
                Form1.myLog.Info(Form1.log.GetString("L0058", Form1.culture) + GACFileName);
                // The assembly is looked up under regPath plus bin, the same path that
                // InstallGACDll installs from.
                return util.IsHaveAssembly(regPath + "bin\\" + GACFileName + ".dll");
            }
            catch (Exception ex)
            {
                // Any exception yields false, the same result as an absent assembly, so callers
                // cannot tell the two apart.
                Form1.myLog.Error(Form1.log.GetString("L0059", Form1.culture) + GACFileName, ex);
                return false;
            }
        }


        /// <summary>
        /// 安装GAC dll(2007环境)
        /// </summary>
        /// <param name="GACFileName"></param>
        /// <param name="regPath"></param>
        /// <param name="el"></param>
        public static void InstallGACDll(string GACFileName, string regPath, EvtaBex el)
        {
            try
            {
                AveGAC1Util gacUtil = new AveGAC1Util();
                // regPath must end with a separator, since "bin\" is appended directly: "C:\App\"
                // gives "C:\App\bin\Name.dll".
                gacUtil.InstallAssembly(regPath + "bin\\" + GACFileName + ".dll");
                Form1.myLog.Info(Form1.log.GetString("L0054", Form1.culture) + GACFileName);
            }
            catch (Exception ex)
            {
                Form1.myLog.Error(Form1.log.GetString("L0055", Form1.culture) + GACFileName, ex);
            }

        }
        /// <summary>
        /// 卸载GAC dll(2007环境)
        /// </summary>
        /// <param name="GACFileName"></param>
        /// <param name="regPath"></param>
        /// <param name="el"></param>
        public static void UninstallGACDll(string GACFileName, string regPath, EvtaBex el)
        {
            try
            {
                AveGAC1Util gacUtil = new AveGAC1Util();
                // Removes by the same path that InstallGACDll installs from.
                gacUtil.RemoveAssembly(regPath + "bin\\" + GACFileName + ".dll");
                Form1.myLog.Info(Form1.log.GetString("L0056", Form1.culture) + GACFileName);
            }
            catch (Exception ex)
            {
                Form1.myLog.Error(Form1.log.GetString("L0057", Form1.culture) + GACFileName, ex);
            }

        }
        /// <summary>
        /// 卸载webpart(2007环境)
        /// </summary>
        /// <param name="WebPartName"></param>
        /// <param name="regPath"></param>
        /// <param name="isdelete"></param>
        /// <param name="el"></param>
        public static void UnistallWSP(string WebPartName, string regPath, bool isdelete, EvtaBex el)
        {
            try
            {
                System.IO.Directory.SetCurrentDirectory(regPath);
                string CommonProgramFiles = System.Environment.GetEnvironmentVariable("CommonProgramFiles");
                string STSADM = null;
                // If neither FlagSP10 nor FlagSP07 is set, STSADM stays null and Start throws; the
                // exception is caught and logged below.
                if (Form1.FlagSP10)
                {
                    STSADM = CommonProgramFiles + "\\Microsoft Shared\\web server extensions\\14\\BIN\\STSADM.EXE";
                }
                else if (Form1.FlagSP07)
                {
                    STSADM = CommonProgramFiles + "\\Microsoft Shared\\web server extensions\\12\\BIN\\STSADM.EXE";
                }
                // The retract always runs, with WebPartName passed unquoted.
                string Operation1 = "-o retractsolution -local -allcontenturls -name " + WebPartName;
                System.Diagnostics.Process p1 = new System.Diagnostics.Process();
                p1.StartInfo.FileName = STSADM;
                p1.StartInfo.Arguments = Operation1;
                p1.StartInfo.CreateNoWindow = true;
                p1.StartInfo.WindowStyle = ProcessWindowStyle.Hidden;
                p1.Start();
                if (p1 != null)
                {
                    p1.WaitForExit();
                    p1.Close();
                }
                // deletesolution runs only when isdelete is true, and only after retractsolution
                // has exited.
                if (isdelete)
                {
                    string Operation2 = "-o deletesolution -name " + WebPartName;
                    System.Diagnostics.Process p2 = new System.Diagnostics.Process();
                    p2.StartInfo.FileName = STSADM;
                    p2.StartInfo.Arguments = Operation2;
                    p2.StartInfo.CreateNoWindow = true;
                    p2.StartInfo.WindowStyle = ProcessWindowStyle.Hidden;
                    p2.Start();
                    if (p2 != null)
                    {
                        p2.WaitForExit();
                        p2.Close();
                    }
                }
            }
            catch (Exception ex)
            {
                Form1.myLog.Error("UnistallWSP() error:" + ex.ToString());
            }

        }

        /// <summary>
        /// 安装webpart(2007环境)
        /// </summary>
        /// <param name="WebPartName"></param>
        /// <param name="regPath"></param>
        /// <param name="mylog"></param>
        public static void InstallOCXWebpart(string WebPartName, string regPath, EvtaBex mylog)
        {
            try
            {
                // The solution file is resolved relative to regPath\bin\FileMigrator\Config, which
                // remains the current directory after the method ends.
                System.IO.Directory.SetCurrentDirectory(regPath + "\\bin\\FileMigrator\\Config\\");
                string CommonProgramFiles = System.Environment.GetEnvironmentVariable("CommonProgramFiles");
                string STSADM = null;
                if (Form1.FlagSP10)
                {
                    STSADM = CommonProgramFiles + "\\Microsoft Shared\\web server extensions\\14\\BIN\\STSADM.EXE";
                }
                else if (Form1.FlagSP07)
                {
                    STSADM = CommonProgramFiles + "\\Microsoft Shared\\web server extensions\\12\\BIN\\STSADM.EXE";
                }
                string Operation = " -o addsolution -filename " + WebPartName;
                System.Diagnostics.Process p = new System.Diagnostics.Process();
                // Redirecting the streams requires UseShellExecute to be false; stdout is read to
                // its end before stderr is read.
                p.StartInfo.RedirectStandardError = true;
                p.StartInfo.RedirectStandardOutput = true;
                p.StartInfo.UseShellExecute = false;
                p.StartInfo.Arguments = Operation;
                p.StartInfo.FileName = STSADM;
                p.StartInfo.CreateNoWindow = true;
                p.StartInfo.WindowStyle = ProcessWindowStyle.Hidden;
                p.Start();
                // ReadToEnd blocks until the process closes the stream, so the output is complete
                // before it is logged.
                System.IO.StreamReader readableStream = p.StandardOutput;
                System.IO.StreamReader errorReadableStream = p.StandardError;
                string output = readableStream.ReadToEnd();
                string errormsg = errorReadableStream.ReadToEnd();
                // Both streams are logged at Info level under keys L0043 and L0044, each only when
                // it is non-empty.
                if (output != "")
                {
                    Form1.myLog.Info(Form1.log.GetString("L0043", Form1.culture) + output);
                }
                if (errormsg != "")
                {
                    Form1.myLog.Info(Form1.log.GetString("L0044", Form1.culture) + errormsg);
                }
                if (p != null)
                {
                    p.WaitForExit();
                    p.Close();
                }
                // Adds -force compared with InstallWebpart, and starts only after addsolution has
                // exited.
                string Operation1 = " -o deploysolution -local -allowGacDeployment -force -allcontenturls -name " + WebPartName;
                System.Diagnostics.Process p1 = new System.Diagnostics.Process();
                p1.StartInfo.RedirectStandardError = true;
                p1.StartInfo.RedirectStandardOutput = true;
                p1.StartInfo.UseShellExecute = false;
                p1.StartInfo.Arguments = Operation1;
                p1.StartInfo.FileName = STSADM;
                p1.StartInfo.CreateNoWindow = true;
                p1.StartInfo.WindowStyle = ProcessWindowStyle.Hidden;
                p1.Start();
                System.IO.StreamReader readableStream1 = p1.StandardOutput;
                System.IO.StreamReader errorReadableStream1 = p1.StandardError;
                string output1 = readableStream1.ReadToEnd();
                string errormsg1 = errorReadableStream1.ReadToEnd();
                if (output1 != "")
                {
                    Form1.myLog.Info(Form1.log.GetString("L0043", Form1.culture) + output1);
                }
                if (errormsg1 != "")
                {
                    Form1.myLog.Info(Form1.log.GetString("L0044", Form1.culture) + errormsg1);
                }
                if (p1 != null)
                {
                    p1.WaitForExit();
                    p1.Close();
                }
                // The completion message is logged regardless of what either command printed.
                Form1.myLog.Info(Form1.log.GetString("L0048", Form1.culture));
            }
            catch (Exception ex)
            {
                Form1.myLog.Error(Form1.log.GetString("L0049", Form1.culture), ex);

            }
        }
        /// <summary>
        /// 卸载webpart(2007环境)
        /// </summary>
        /// <param name="WebPartName"></param>
        /// <param name="regPath"></param>
        /// <param name="mylog"></param>
        public static void UninstallOCXWebpart(string WebPartName, string regPath, EvtaBex mylog)
        {
            try
            {
                System.IO.Directory.SetCurrentDirectory(regPath + "\\bin\\FileMigrator\\Config\\");
                string CommonProgramFiles = System.Environment.GetEnvironmentVariable("CommonProgramFiles");
                string STSADM = null;
                if (Form1.FlagSP10)
                {
                    STSADM = CommonProgramFiles + "\\Microsoft Shared\\web server extensions\\14\\BIN\\STSADM.EXE";
                }
                else if (Form1.FlagSP07)
                {
                    STSADM = CommonProgramFiles + "\\Microsoft Shared\\web server extensions\\12\\BIN\\STSADM.EXE";
                }
                string Operation1 = " -o retractsolution -local -allcontenturls -name " + WebPartName;
                System.Diagnostics.Process p1 = new System.Diagnostics.Process();
                p1.StartInfo.RedirectStandardError = true;
                p1.StartInfo.RedirectStandardOutput = true;
                p1.StartInfo.UseShellExecute = false;
                p1.StartInfo.FileName = STSADM;
                p1.StartInfo.Arguments = Operation1;
                p1.StartInfo.CreateNoWindow = true;
                p1.StartInfo.WindowStyle = ProcessWindowStyle.Hidden;
                p1.Start();
                System.IO.StreamReader readableStream1 = p1.StandardOutput;
                System.IO.StreamReader errorReadableStream1 = p1.StandardError;
                // Both streams are read to their ends before WaitForExit, and stdout is logged
                // afterwards only if it is non-empty.
                string output1 = readableStream1.ReadToEnd();
                string errormsg1 = errorReadableStream1.ReadToEnd();
                if (p1 != null)
                {
                    p1.WaitForExit();
                    p1.Close();
                }
                if (output1 != "")
                {
                    Form1.myLog.Info(Form1.log.GetString("L0043", Form1.culture) + output1);
                }
                // A stderr that is empty or only a line break counts as no error; any other text
                // is logged as an error and triggers a second retract of EndUserFileMigration.wsp
                // by that fixed name, without -allcontenturls.
                if (!(string.IsNullOrEmpty(errormsg1)) && errormsg1 != "\r\n")
                {

                    Form1.myLog.Error(Form1.log.GetString("L0044", Form1.culture) + errormsg1);
                    string retractOperation = " -o retractsolution -local -name EndUserFileMigration.wsp";
                    // This extra retract reads both of its streams and logs each non-empty one
                    // under key L0045 before waiting for exit.
                    System.Diagnostics.Process retractsolution = new System.Diagnostics.Process();
                    retractsolution.StartInfo.RedirectStandardError = true;
                    retractsolution.StartInfo.RedirectStandardOutput = true;
                    retractsolution.StartInfo.UseShellExecute = false;
                    retractsolution.StartInfo.FileName = STSADM;
                    retractsolution.StartInfo.Arguments = retractOperation;
                    retractsolution.StartInfo.CreateNoWindow = true;
                    retractsolution.StartInfo.WindowStyle = ProcessWindowStyle.Hidden;
                    retractsolution.Start();
                    System.IO.StreamReader retractreadableStream = retractsolution.StandardOutput;
                    System.IO.StreamReader retracterrorReadableStream = retractsolution.StandardError;
                    string retractoutput = retractreadableStream.ReadToEnd();
                    string retracterrormsg = retracterrorReadableStream.ReadToEnd();
                    if (retractoutput != "")
                    {
                        Form1.myLog.Info(Form1.log.GetString("L0045", Form1.culture) + retractoutput);
                    }
                    if (retracterrormsg != "")
                    {
                        Form1.myLog.Info(Form1.log.GetString("L0045", Form1.culture) + retracterrormsg);
                    }
                    if (retractsolution != null)
                    {
                        retractsolution.WaitForExit();
                        retractsolution.Close();
                    }
                }

                // deletesolution runs whether or not the retract reported an error.
                string Operation2 = " -o deletesolution -name " + WebPartName;
                System.Diagnostics.Process p2 = new System.Diagnostics.Process();
                p2.StartInfo.RedirectStandardError = true;
                p2.StartInfo.RedirectStandardOutput = true;
                p2.StartInfo.UseShellExecute = false;
                p2.StartInfo.FileName = STSADM;
                p2.StartInfo.Arguments = Operation2;
                p2.StartInfo.CreateNoWindow = true;
                p2.StartInfo.WindowStyle = ProcessWindowStyle.Hidden;
                p2.Start();
                System.IO.StreamReader readableStream = p2.StandardOutput;
                System.IO.StreamReader errorReadableStream = p2.StandardError;
                string output = readableStream.ReadToEnd();
                string errormsg = errorReadableStream.ReadToEnd();
                // Unlike the retract step, only the message keys are logged here, without the
                // command's own text.
                if (output != "")
                {
                    Form1.myLog.Info(Form1.log.GetString("L0043", Form1.culture));
                }
                if (errormsg != "")
                {
                    Form1.myLog.Info(Form1.log.GetString("L0044", Form1.culture));
                }
                if (p2 != null)
                {
                    p2.WaitForExit();
                    p2.Close();
                }
            }
            catch (Exception ex)
            {
                Form1.myLog.Error(Form1.log.GetString("L0047", Form1.culture), ex);

            }
        }
        /// <summary>
        /// 静默卸载feature(2010环境)
        /// </summary>
        /// <param name="mylog"></param>
        public static void UninstallFeature(EvtaBex mylog)
        {
            try
            {
                string CommonProgramFiles = System.Environment.GetEnvironmentVariable("CommonProgramFiles");
                if (Form1.FlagSP10)
                {
                    string FEATUREPath = CommonProgramFiles + "\\Microsoft Shared\\web server extensions\\14\\TEMPLATE\\FEATURES";
                }
                else
                {
                    string FEATUREPath = CommonProgramFiles + "\\Microsoft Shared\\web server extensions\\12\\TEMPLATE\\FEATURES";
                }
                // Relative feature path passed with -filename to uninstallfeature.
                string FeatureID = "AveUpload\\Feature.xml";
                string strCMD = string.Empty;
                strCMD = " -o uninstallfeature -filename " + FeatureID;
                System.Diagnostics.ProcessStartInfo startInfo = new ProcessStartInfo();
                // The current directory is set to the BIN folder chosen by FlagSP10, and the bare
                // name stsadm.exe is looked up with that folder as current directory; the change
                // persists after the method returns.
                if (Form1.FlagSP10)
                {
                    System.Environment.CurrentDirectory = CommonProgramFiles + "\\Microsoft Shared\\web server extensions\\14\\BIN";
                }
                else
                {
                    System.Environment.CurrentDirectory = CommonProgramFiles + "\\Microsoft Shared\\web server extensions\\12\\BIN";
                }
                startInfo.CreateNoWindow = true;
                startInfo.FileName = "stsadm.exe";
                startInfo.Arguments = strCMD;
                // All three standard streams are redirected, but nothing is read from or written
                // to them and no output is logged.
                startInfo.RedirectStandardOutput = true;
                startInfo.RedirectStandardError = true;
                startInfo.RedirectStandardInput = true;
                startInfo.UseShellExecute = false;
                System.Diagnostics.Process p = null;
                p = System.Diagnostics.Process.Start(startInfo);
                p.WaitForExit();
                p.Close();
            }
            catch (System.Exception ex)
            {
                Form1.myLog.Error(Form1.log.GetString("L0033", Form1.culture), ex);
            }
        }
        /// <summary>
        /// 静默激活mapp(2010环境)
        /// </summary>
        /// <param name="mylog"></param>
        public static void UninstallMapp(EvtaBex mylog)
        {

            try
            {
                string CommonProgramFiles = System.Environment.GetEnvironmentVariable("CommonProgramFiles");
                string strCMD = string.Empty;

                // Runs stsadm -o copyappbincontent with no further arguments, from the BIN folder
                // selected by FlagSP10.
                strCMD = " -o copyappbincontent";
                System.Diagnostics.ProcessStartInfo startInfo = new ProcessStartInfo();
                if (Form1.FlagSP10)
                {
                    System.Environment.CurrentDirectory = CommonProgramFiles + "\\Microsoft Shared\\web server extensions\\14\\BIN";
                }
                else
                {
                    System.Environment.CurrentDirectory = CommonProgramFiles + "\\Microsoft Shared\\web server extensions\\12\\BIN";
                }
                startInfo.CreateNoWindow = true;
                startInfo.FileName = "stsadm.exe";
                startInfo.Arguments = strCMD;
                startInfo.RedirectStandardOutput = true;
                startInfo.RedirectStandardError = true;
                startInfo.RedirectStandardInput = true;
                startInfo.UseShellExecute = false;

                System.Diagnostics.Process p = null;
                p = System.Diagnostics.Process.Start(startInfo);
                // Waits for the command to exit; a failure to start is caught and logged under key
                // L0034.
                p.WaitForExit();
                p.Close();
            }
            catch (System.Exception ex)
            {
                Form1.myLog.Error(Form1.log.GetString("L0034", Form1.culture), ex);
            }
        }
        /// <summary>
        /// 卸载webpart(2007环境)
        /// </summary>
        /// <param name="WebPartName"></param>
        /// <param name="regPath"></param>
        /// <param name="el"></param>
        public static void UnistallWebpart(string WebPartName, string regPath, EvtaBex el)
        {
            try
            {
                // Always uses the 12 folder, ignoring both version flags, and leaves
                // regPath\bin\SP2007Arch\Config as the current directory.
                System.IO.Directory.SetCurrentDirectory(regPath + "\\bin\\SP2007Arch\\Config\\");
                string CommonProgramFiles = System.Environment.GetEnvironmentVariable("CommonProgramFiles");
                string STSADM = CommonProgramFiles + "\\Microsoft Shared\\web server extensions\\12\\BIN\\STSADM.EXE";
                string Operation1 = "-o retractsolution -local -allcontenturls -name " + WebPartName;
                System.Diagnostics.Process p1 = new System.Diagnostics.Process();
                p1.StartInfo.FileName = STSADM;
                p1.StartInfo.Arguments = Operation1;
                p1.StartInfo.CreateNoWindow = true;
                p1.StartInfo.WindowStyle = ProcessWindowStyle.Hidden;
                p1.Start();
                if (p1 != null)
                {
                    p1.WaitForExit();
                    p1.Close();
                }
                // The success message is logged after retractsolution exits, whatever its result.
                Form1.myLog.Info(Form1.log.GetString("L0052", Form1.culture) + WebPartName);
            }
            catch (Exception ex)
            {
                Form1.myLog.Error(Form1.log.GetString("L0053", Form1.culture) + WebPartName, ex);
            }
        }

    }
}

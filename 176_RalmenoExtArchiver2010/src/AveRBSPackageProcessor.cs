using System;
using System.Diagnostics;
using System.Text;
using System.Xml;
using System.Drawing;
using Microsoft.Data.BlobStores;
using Microsoft.SharePoint.Administration;
using System.Xml.XPath;

namespace Ralmeno.ExtArchiver2010
{
    /// <summary>
    /// It is used for blob stor configuration
    /// </summary>
    public class AveRBSPackageProcessor : INorreZoBlobStoreProcessor
    {
        /// <summary>
        /// The first three steps throw on failure, so a failed step stops the later ones. The
        /// server property is written only after the binaries, the GAC library and the machine
        /// configuration are all in place.
        /// </summary>
        public void Process()
        {
            //(1)install RBS Binaries
            InstallRBSBinaries();
            //(2)copy provider dll into bin and GAC
            CopyProviderDllIntoBinAndGAC();
            //(3)add Machine configruation
            AddMachineConfig();
            //(4)write SharePoint Server property
            WriteServerProperty();
        }

        private static Ralmeno.Common.EvtaBex mLog = Ralmeno.Common.EvtaBex.GetInstance(typeof(AveRBSPackageProcessor));

        private static void AppendText(string text, Color color)
        {
            // The main window (WPF) is not in this build, so the progress lines go to the log;
            // red lines are the failures.
            mLog.Log(color == Color.Red ? Ralmeno.Common.JallaZa.Error : Ralmeno.Common.JallaZa.Info, text.Trim());
        }

        private static void InstallRBSBinaries()
        {
            AppendText("Install remote blob storage binaries.", Color.Blue);
            //Invoke msiexec.exe passing msi for parameter
            //This must be changed for different version of RBS and different OS(x64/x86)
            string strInstallBinaryFileName = String.Empty;
            // The x64 package is used when both files exist; RBS.msi is used only when RBS_x64.msi
            // is absent.
            if (System.IO.File.Exists(CommonUtility.mEnv.mRootBinDir.TrimEnd('\\') + "\\RBS_x64.msi"))
            {
                strInstallBinaryFileName = "RBS_x64.msi";
            }
            else if (System.IO.File.Exists(CommonUtility.mEnv.mRootBinDir.TrimEnd('\\') + "\\RBS.msi"))
            {
                strInstallBinaryFileName = "RBS.msi";
            }
            // When neither package exists, the step reports and throws before msiexec is started.
            if (String.IsNullOrEmpty(strInstallBinaryFileName))
            {
                AppendText(@"	Failed. Cannot find file: " + CommonUtility.mEnv.mRootBinDir.TrimEnd('\\') + @"\RBS_x64.msi or RBS.msi", Color.Red);
                throw new Exception("Install remote blob storage binaries failed.");
            }
            Process p = new Process();
            p.StartInfo.FileName = "msiexec";
            StringBuilder sb = new StringBuilder();
            // /qn installs with no UI. The package path is quoted so that a root directory with
            // spaces stays one argument.
            sb.Append(" /qn /i ");
            sb.Append("\"" + CommonUtility.mEnv.mRootBinDir.TrimEnd('\\') + @"\" + strInstallBinaryFileName + " \"");
            // ServerScript is the feature list entry tied to Server\RemoteBlobEnable.sql, which
            // Installer runs and InstallationChecker looks for.
            sb.Append(" REMOTEBLOBENABLE=1 ADDLOCAL=\"Client,Docs,Maintainer,ServerScript,EnableRBS\"");
            p.StartInfo.Arguments = sb.ToString();
            try
            {
                p.Start();
                // Success here means msiexec started and exited with exit code zero, or 3010 or
                // 1641, its success codes when a restart is needed or started.
                p.WaitForExit();
                if (p.ExitCode != 0 && p.ExitCode != 3010 && p.ExitCode != 1641)
                {
                    throw new Exception("msiexec exited with code " + p.ExitCode);
                }
                AppendText(@"	Succeed", Color.Green);
            }
            catch (Exception ex)
            {
                AppendText(@"	Failed", Color.Red);
                throw new Exception("Install remote blob storage binaries failed.");
            }
        }
        private static void CopyProviderDllIntoBinAndGAC()
        {
            AppendText("\nCopy remote blob storage provider DLL to GAC.", Color.Blue);
            try
            {
                
                // Any exception, including a missing DllName file, becomes the same generic
                // failure.
                new AveGACUtil().InstallAssembly(CommonUtility.mEnv.mRootBinDir.TrimEnd('\\') + @"\" + CommonUtility.mConfig.DllName);
                AppendText(@"	Succeed.", Color.Green);
            }
            catch
            {
                AppendText(@"	Failed", Color.Red);
                throw new Exception("Copied the remote blob storage provider DLL to GAC failed.");
            }
        }

        private static void AddMachineConfig()
        {
            AppendText("\nAdd blob storage configuration.", Color.Blue);
            try
            {
                XmlDocument xmldoc = new XmlDocument();
                // ProviderXml must be well-formed XML. InstallationChecker.CheckMachineConfig
                // later looks for the provider element in machine configuration.
                xmldoc.LoadXml(CommonUtility.mConfig.ProviderXml);
                BlobStoreConfiguration.LoadBlobStoreConfiguration(xmldoc);
                AppendText(@"	Succeed.", Color.Green);
            }
            catch
            {
                AppendText(@"	Failed", Color.Red);
                throw new Exception("Add blob storage configuration failed.");
            }
        }
        /// <summary>
        /// The add-or-set branches let a rerun overwrite AveSPBlobStore instead of failing on a
        /// duplicate key.
        /// </summary>
        private static void WriteServerProperty()
        { 
            //Add AveSPBlobStore into SPServer properties
            if (!SPServer.Local.Properties.ContainsKey("AveSPBlobStore"))
            {
                SPServer.Local.Properties.Add("AveSPBlobStore", "true");
            }
            else
            {
                SPServer.Local.Properties["AveSPBlobStore"] = "true";
            }
            // Without Update the property change stays in memory only.
            SPServer.Local.Update();
        }
    }
}

/*
 * Reports whether each part of a remote blob storage setup is present: a remote blob assembly that
 * loads under a fixed identity with version at least 10.50, the maintainer executable and the
 * server script under an install folder, the provider assembly in the GAC, and the provider entry
 * in machine.config. The static constructor resolves the install folder once, before any member is
 * first used, so the two file checks always read a set value. Every check answers with a bool, and
 * the assembly, GAC and machine.config checks turn any exception into false.
 */
using System;
using System.Reflection;
using System.IO;
using System.Xml;
using System.Configuration;
using Ralmeno.Common;

namespace Ralmeno.ExtArchiver2010
{
    public class InstallationChecker
    {
        /// <summary>
        /// Check assembly Microsoft.Data.SqlRemoteBlobs
        /// </summary>
        public static bool AssemblyInstalled
        {
            // Loading by full display name fails, and so returns false, when no matching assembly
            // can be found. Otherwise the version is read from the file at the loaded location, so
            // 10.50 passes and 10.0 fails.
            get
            {
                try
                {
                    Assembly assemlyRemoteBlob = Assembly.Load("Microsoft.Data.SqlRemoteBlobs, Version=10.50.0.0, Culture=neutral, PublicKeyToken=89845dcd8080cc91");
                    AssemblyName assemblyName = AssemblyName.GetAssemblyName(assemlyRemoteBlob.Location);

                    if (assemblyName.Version.Major >= 10 && assemblyName.Version.Minor >= 50)
                        return true;
                    else
                        return false;
                }
                catch
                {
                    return false; 
                }
                
            }
        }

        /// <summary>
        /// Install folder with no trailing backslash, which is why the file checks add paths that
        /// begin with a backslash.
        /// </summary>
        private static string mRBSBinariesRootFolder;

        public static bool MaintainerInstalled
        {
            get
            {
                return File.Exists(mRBSBinariesRootFolder  + "\\Maintainer\\Microsoft.Data.SqlRemoteBlobs.Maintainer.exe");
            }
        }

        public static bool ServerScriptInstalled
        {
            get
            {
                return File.Exists(mRBSBinariesRootFolder + "\\Server\\RemoteBlobEnable.sql");
            }
        }

        /// <summary>
        /// If the environment config file cannot be loaded, the folder falls back to a fixed
        /// default path and the attribute is never read.
        /// </summary>
        static InstallationChecker()
        {
            ServiceEnvironment mEnv = new ServiceEnvironment();
            mEnv.initialize();
            XmlDocument xmlDoc = new XmlDocument();
            try
            {
                xmlDoc.Load(mEnv.mRootDir + @"\data\SP2010\NorreZo.SP2010.Storage.Env.cfg");
            }
            catch
            {
                mRBSBinariesRootFolder = @"C:\Program Files\Microsoft SQL Remote Blob Storage 10.50";
                return;
            }
            string scriptPath = xmlDoc.DocumentElement.GetAttribute("RBSInstallPath");
            // A leading "{System ProgramFiles}" token is replaced with the Program Files folder
            // that this process sees.
            if (scriptPath.StartsWith("{System ProgramFiles}"))
            {
                scriptPath = scriptPath.Replace("{System ProgramFiles}", System.Environment.GetFolderPath(Environment.SpecialFolder.ProgramFiles));
            }
            mRBSBinariesRootFolder = scriptPath.TrimEnd('\\');
        }

        /// <summary>
        /// Check if the provider has deployed in the GAC
        /// </summary>
        /// <returns></returns>
        public static bool CheckRBSProviderInGAC()
        {
            try
            {
                AssemblyCacheEnum enumerate =
                    new AssemblyCacheEnum(null);
                string assemblyname = "";

                // Reads GAC entries one at a time until GetNextAssembly returns null, which means
                // none matched.
                while (true)
                {
                    assemblyname = enumerate.GetNextAssembly();
                    if (assemblyname == null)
                    {
                        return false;
                    }
                    else
                    {
                        // A prefix match on the display name, so any version or culture of the
                        // provider counts as deployed.
                        if (assemblyname.StartsWith("NorreZo.SP2010.Storage.RBSProvider"))
                        {
                            return true;
                        }
                    }
                }
            }
            catch { return false;}
        }

        /// <summary>
        /// check if the provider has added in Machine configuration
        /// </summary>
        /// <returns></returns>
        public static bool CheckMachineConfig()
        {
            try
            {
                XmlDocument doc = new XmlDocument();
                // machine.config is read as plain XML, and the provider counts as added only if
                // this exact element path exists.
                doc.Load(ConfigurationManager.OpenMachineConfiguration().FilePath);
                XmlNode node = doc.SelectSingleNode("configuration/RemoteBlobStorage/Providers/NorreZo.SP2010.Storage.RBSProvider");
                return !(node == null);
            }
            catch { return false; }
        }
    }
}

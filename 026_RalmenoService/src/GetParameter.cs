using System;
using System.IO;
using System.Xml;
using Microsoft.Win32;
using Ralmeno.Common;

namespace Ralmeno.Service
{
    ///<summary>
    /// The agent's install folder (with a trailing backslash), its VCEnv.cfg, and the SharePoint
    /// pieces the configuration changes remove.
    ///</summary>
    public class GetParameter
    {
        public static XmlDocument doc = new XmlDocument();

        public static string path
        {
            get { return getpath(); }
        }

        public static string getpath()
        {
            return MainServ.env.mRootDir + "\\";
        }

        public static XmlNode ReadVCEnv()
        {
            doc.Load(getpath() + "data\\VCEnv.cfg");
            return doc.DocumentElement;
        }

        public static string GetWebSitePhysicalPath07()
        {
            RegistryKey reg = Registry.LocalMachine.OpenSubKey(@"Software\Microsoft\Shared Tools\Web Server Extensions\12.0");
            if (reg == null)
                throw new Exception("Not Find SharePoint setup path");
            return reg.GetValue("Location").ToString();
        }

        ///<summary>
        /// Removes the end-user file migration mapping page from the SharePoint layouts folder.
        ///</summary>
        public static void UninstallMapp(EvtaBex log)
        {
            string file = GetWebSitePhysicalPath07() + @"\TEMPLATE\LAYOUTS\AveFileMigratorMapping.aspx";
            if (File.Exists(file))
                File.Delete(file);
            log.Info("UninstallMapp: " + file);
        }

        ///<summary>
        /// Removes the end-user file migration feature folder from the SharePoint features folder.
        ///</summary>
        public static void UninstallFeature(EvtaBex log)
        {
            string dir = GetWebSitePhysicalPath07() + @"\TEMPLATE\FEATURES\EndUserFileMigration";
            if (Directory.Exists(dir))
                Directory.Delete(dir, true);
            log.Info("UninstallFeature: " + dir);
        }
    }
}

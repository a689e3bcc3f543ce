/*
 * Installs, uninstalls, starts and stops a Windows service, and removes the changes a SharePoint
 * 2007 archiving add-on made to IIS sites and to the SharePoint hive. install and uninstall run
 * installutil.exe from the .NET runtime directory against bin\APVCService.exe under the install
 * path, and uninstall also deletes start-menu folders. ReadVSID walks the ready SharePoint virtual
 * servers and, for each IIS site, strips an ISAPI filter, resets the web.config trust level from a
 * per-site archive config file and deletes a "redirectee" virtual directory. The private helpers
 * swallow their errors or report them as the negative codes declared at the top. RemoveArchimg and
 * DeleteFiles clean up icon mappings, solution packages and data files, and most public methods
 * log start and result through localized keys on IUSSAPVCService's shared logger.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Diagnostics;
using System.IO;
using System.ServiceProcess;
using System.Runtime.InteropServices;
using System.Xml;
using System.Resources;
using System.Net.Sockets;
using System.DirectoryServices;
using Microsoft.SharePoint.Administration;
using Ralmeno.Common;

namespace IUSSAPVCService
{
    /// <summary>
    /// Stateless helper whose members are all static; callers use the class name, and the empty
    /// public constructor holds no state.
    /// </summary>
    public class AllFunction
    {
        /// <summary>
        /// Negative values are failure codes returned by the private helpers, and 0 means success;
        /// DeleteVDir returns zVitualDirectoryDeleteError, while UndoConfiguration and
        /// UndoAveSP2007AspConfiguration return zConfigFileOperationError.
        /// </summary>
        private static readonly int zFileSystemIOError = -1;
        private static readonly int zAlreadyConfigured = -2;
        private static readonly int zConfigFileOperationError = -3;
        private static readonly int zWebSiteNotExistOrNotSPSNotWSS = -4;
        private static readonly int zVitualDirectoryCreationError = -5;
        private static readonly int zVitualDirectoryDeleteError = -6;
     
        public AllFunction()
        {

        }

        /// <summary>
        /// install the NServer to regsiter as a NT Service.
        /// </summary>
        public static void install()
        {
            // The failure branch logs L0032 and returns early, so the completion message L0033 is
            // written only when no exception escaped the block.
            try
            {
                //here process the main logic
                IUSSAPVCService.myLog.Info(IUSSAPVCService.log.GetString("L0031", IUSSAPVCService.culture));
                // The argument below appends "bin\\APVCService.exe" with no separator, so this
                // path must end in one; for example "C:\\App\\" gives /i
                // "C:\\App\\bin\\APVCService.exe".
                String path = GetParameter.getinstallpath();
                Process pr = new Process();
                // With the default shell-execute start, WorkingDirectory is where the bare file
                // name installutil.exe is looked for, so pointing it at the runtime directory
                // picks up that framework's installutil.
                String wpath = RuntimeEnvironment.GetRuntimeDirectory();
                pr.StartInfo.FileName = "installutil.exe";
                pr.StartInfo.CreateNoWindow = true;
                pr.StartInfo.Arguments = "/i \"" + path + "bin\\APVCService.exe\"";
                pr.StartInfo.WorkingDirectory = wpath;
                pr.Start();
                // The wait is capped at 20000 ms (20 seconds), and the handle is then disposed
                // whether or not the tool has finished; the exit code is not read.
                pr.WaitForExit(20000);
                pr.Dispose();
            }
            catch (Exception ex)
            {
                IUSSAPVCService.myLog.Error(IUSSAPVCService.log.GetString("L0032", IUSSAPVCService.culture), ex);
                return;
            }
            IUSSAPVCService.myLog.Info(IUSSAPVCService.log.GetString("L0033", IUSSAPVCService.culture));
        }

       
        /// <summary>
        /// Get the pid of CYC
        /// </summary>
        /// <param name="path">the path of cyc</param>
        /// <returns>pid of Cyc</returns>
        public static string GetServicePid(string path)
        {
            // Returns the first line of data\ServicePid.txt under path as text, without parsing
            // it. The result is null when the file is absent, when reading fails (the inner catch
            // leaves null), or when the file is empty, because ReadLine returns null at end of
            // file.
            String servicepid = null;
            try
            {
                // path is expected without a trailing separator; "C:\\App" becomes
                // "C:\\App\\data\\ServicePid.txt".
                String servicepidPath = path + "\\data\\ServicePid.txt";
                if (File.Exists(servicepidPath))
                {
                    StreamReader sr = null;
                    try
                    {
                        // A UTF-8 byte-order mark at the start is consumed by the reader, so it is
                        // not part of the returned text.
                        sr = new StreamReader(servicepidPath, Encoding.UTF8);
                        servicepid = sr.ReadLine();
                    }
                    catch { }
                    finally
                    {
                        if (sr != null)
                        {
                            sr.Close();
                        }
                    }
                }
                return servicepid;
            }
            catch
            {
                return null;
            }
        }

        /// <summary>
        /// Get the pid of Cyc.exe
        /// </summary>
        /// <param name="path">path of cyc.exe</param>
        /// <returns>pid of cyc.exe</returns>
        public static string GetBrowserPid(string path)
        {
            // Same pattern as GetServicePid but for data\BrowserPid.txt; null covers a missing,
            // empty or unreadable file.
            String browserpid = null;
            try
            {
                String browserpidPath = path + "\\data\\BrowserPid.txt";
                if (File.Exists(browserpidPath))
                {
                    StreamReader sr = null;
                    try
                    {
                        sr = new StreamReader(browserpidPath, Encoding.UTF8);
                        browserpid = sr.ReadLine();
                    }
                    catch { }
                    finally
                    {
                        if (sr != null)
                        {
                            sr.Close();
                        }
                    }
                }
                return browserpid;
            }
            catch
            {
                return null;
            }
        }

        /// <summary>
        /// the uninstall method of cyc service
        /// </summary>
        /// <param name="mylog">the Vaultclient which is used for logging</param>
        public static void uninstall(EvtaBex mylog)
        {
            // The two try blocks are independent, so a failure running installutil still lets the
            // start-menu cleanup run, and the final message L0037 is logged either way.
            try
            {

               
                IUSSAPVCService.myLog.Info(IUSSAPVCService.log.GetString("L0034", IUSSAPVCService.culture));
                String path = GetParameter.getinstallpath();
                Process pr = new Process();
                String wpath = RuntimeEnvironment.GetRuntimeDirectory();
                pr.StartInfo.FileName = "installutil.exe";
                // /u asks installutil to uninstall the same executable that install registered
                // with /i; the window is both suppressed and hidden.
                pr.StartInfo.Arguments = "/u \"" + path + "bin\\APVCService.exe\"";
                pr.StartInfo.WorkingDirectory = wpath;
                pr.StartInfo.CreateNoWindow = true;
                pr.StartInfo.WindowStyle = ProcessWindowStyle.Hidden;
                pr.Start();
                pr.WaitForExit(20000);
                pr.Dispose();
            }
            catch (Exception ex)
            {
                IUSSAPVCService.myLog.Error(IUSSAPVCService.log.GetString("L0035", IUSSAPVCService.culture), ex);
            }

            // A single exception here, for example a locked folder, skips all remaining start-menu
            // roots and logs L0036.
            try
            {
                // The same rule is applied to three roots: the current user's Start Menu, the
                // per-machine Start Menu under CommonApplicationData, and the "Documents and
                // Settings\\All Users" layout. If the server-tools subfolder exists, only the
                // client-tools subfolder is deleted so the shared parent survives; otherwise the
                // whole product folder is deleted recursively.
                string startmenuPath = System.Environment.GetFolderPath(System.Environment.SpecialFolder.StartMenu).ToString();
                startmenuPath = startmenuPath + "\\Programs\\";

                if (Directory.Exists(startmenuPath + "RalmeNo DocAve 4.5\\DocAve 4.5 Server Tools\\"))
                {
                    if (Directory.Exists(startmenuPath + "RalmeNo DocAve 4.5\\DocAve 4.5 Client Tools\\"))
                    {
                        Directory.Delete(startmenuPath + "RalmeNo DocAve 4.5\\DocAve 4.5 Client Tools\\", true);
                    }
                }
                else if (Directory.Exists(startmenuPath + "RalmeNo DocAve 4.5\\"))
                {
                    Directory.Delete(startmenuPath + "RalmeNo DocAve 4.5\\", true);
                }

                startmenuPath = System.Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData).ToString();
                startmenuPath = startmenuPath + "\\Microsoft\\Windows\\Start Menu\\Programs\\";

                if (Directory.Exists(startmenuPath + "RalmeNo DocAve 4.5\\DocAve 4.5 Server Tools\\"))
                {
                    if (Directory.Exists(startmenuPath + "RalmeNo DocAve 4.5\\DocAve 4.5 Client Tools\\"))
                    {
                        Directory.Delete(startmenuPath + "RalmeNo DocAve 4.5\\DocAve 4.5 Client Tools\\", true);
                    }
                }
                else if(Directory.Exists(startmenuPath + "RalmeNo DocAve 4.5\\"))
                {
                    Directory.Delete(startmenuPath + "RalmeNo DocAve 4.5\\", true);
                }

                // The first character of SystemDirectory is the system drive letter;
                // "C:\\Windows\\system32" gives "C", and therefore "C:\\Documents and
                // Settings\\All Users\\Start Menu\\Programs\\".
                startmenuPath=System.Environment.SystemDirectory.Substring(0, 1);
                startmenuPath += ":\\Documents and Settings\\All Users\\Start Menu\\Programs\\";

                if (Directory.Exists(startmenuPath + "RalmeNo DocAve 4.5\\DocAve 4.5 Server Tools\\"))
                {
                    if (Directory.Exists(startmenuPath + "RalmeNo DocAve 4.5\\DocAve 4.5 Client Tools\\"))
                    {
                        Directory.Delete(startmenuPath + "RalmeNo DocAve 4.5\\DocAve 4.5 Client Tools\\", true);
                    }
                }
                else if (Directory.Exists(startmenuPath + "RalmeNo DocAve 4.5\\"))
                {
                    Directory.Delete(startmenuPath + "RalmeNo DocAve 4.5\\", true);
                }
            }
            catch (Exception xe)
            {
                IUSSAPVCService.myLog.Error(IUSSAPVCService.log.GetString("L0036", IUSSAPVCService.culture), xe);
            }
            IUSSAPVCService.myLog.Info(IUSSAPVCService.log.GetString("L0037", IUSSAPVCService.culture));
        }


        /// <summary>
        /// the start method of cyc service 
        /// </summary>
        public static void start()
        {
            try
            {
                IUSSAPVCService.myLog.Info(IUSSAPVCService.log.GetString("L0038", IUSSAPVCService.culture));
                // Matches on display name, not service name, and starts only a service that is
                // Stopped; Start does not wait for Running, and Refresh only updates this
                // controller's cached status. If the service is absent or already running, nothing
                // happens and L0040 is still logged.
                ServiceController[] serviceList = System.ServiceProcess.ServiceController.GetServices();

                foreach (System.ServiceProcess.ServiceController s in serviceList)
                {
                    if (s.DisplayName == "Ralmeno Communication Service" && s.Status.Equals(System.ServiceProcess.ServiceControllerStatus.Stopped))
                    {
                        s.Start();
                        s.Refresh();
                        break;
                    }
                }
            }
            catch (Exception ex)
            {
                IUSSAPVCService.myLog.Error(IUSSAPVCService.log.GetString("L0039", IUSSAPVCService.culture), ex);
                return;
            }
            IUSSAPVCService.myLog.Info(IUSSAPVCService.log.GetString("L0040", IUSSAPVCService.culture));
        }

        /// <summary>
        /// the stop method of cyc service 
        /// </summary>
        public static void stop()
        {
            try
            {
                IUSSAPVCService.myLog.Info(IUSSAPVCService.log.GetString("L0041", IUSSAPVCService.culture));
                ServiceController[] serviceList = System.ServiceProcess.ServiceController.GetServices();

                foreach (System.ServiceProcess.ServiceController s in serviceList)
                {
                    // Mirror of start: only a service in the Running state is stopped, so one that
                    // is starting, stopping or paused is left alone, and success is logged even
                    // when nothing matched.
                    if (s.DisplayName == "Ralmeno Communication Service" && s.Status.Equals(System.ServiceProcess.ServiceControllerStatus.Running))
                    {
                        s.Stop();
                        s.Refresh();
                        break;
                    }
                }
            }
            catch (Exception ex)
            {
                IUSSAPVCService.myLog.Error(IUSSAPVCService.log.GetString("L0042", IUSSAPVCService.culture), ex);
                return;
            }
            IUSSAPVCService.myLog.Info(IUSSAPVCService.log.GetString("L0043", IUSSAPVCService.culture));
        }



        /// <summary>
        /// read  IISinstanceid from VirtualServers,and remove its HTTPFilter ,page redirection
        /// </summary>
        public static void ReadVSID()
        {
            try
            {
                // The virtual servers are the IIS sites extended by SharePoint, and only those in
                // the Ready state are processed. The inner try means one failing site does not
                // stop the rest, while the outer catch logs L0044 if the enumeration itself fails.
                SPGlobalAdmin admin = new SPGlobalAdmin();

                foreach (SPVirtualServer vs in admin.VirtualServers)
                {
                    if (vs.State == SPVirtualServerState.Ready)
                    {
                        try
                        {


                            //Remove ISAPI filter from the IIS
                            checkAndRemoveFilter(vs.IISInstanceId);
                            // The filter call above swallows its own errors, so this call still runs for the site.
                            // The filter is also removed again in this method's finally block.
                            UndoAveSP2007AspConfiguration(vs.IISInstanceId, GetParameter.getinstallpath());
                        }
                        catch (Exception)
                        {
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                IUSSAPVCService.myLog.Error(IUSSAPVCService.log.GetString("L0044", IUSSAPVCService.culture), ex);
            }
        }
        /// <summary>
        /// Get web site physical address.
        /// </summary>
        /// <param name="IISid">Web site ID</param>
        /// <returns>Web site physical address</returns>
        private static string GetWebSitePhysicalPath(string IISid)
        {
            try
            {
                DirectoryEntry mChild = new DirectoryEntry("IIS://localhost/W3SVC/" + IISid.ToString() + "/Root");
                return (string)mChild.Properties["Path"].Value;
            }
            catch (Exception)
            {
                return null;
            }

        }

        /// <summary>
        /// Uninstall archiving HTTP filter from web server.
        /// </summary>
        /// <param name="IISid">Web site ID</param>
        private static bool UnInstallArchivingFilter(int IISid)
        {
            // FilterLoadOrder is a comma-separated list of filter names. Removing "name," first
            // covers the start or middle of the list, ",name" covers the end, and the bare name
            // covers a sole entry: "A,name,B" becomes "A,B", "A,name" becomes "A", and "name"
            // becomes "".
            string IsapiPath = "Ralmeno Docave";
            DirectoryEntry dir = new DirectoryEntry("IIS://localhost/W3SVC/" + IISid + "/Filters");
            // If the property is missing, Value is null and ToString throws; the exception
            // propagates to checkAndRemoveFilter, which swallows it.
            string orgProtocol = dir.Properties["FilterLoadOrder"].Value.ToString();
            if (orgProtocol.IndexOf(IsapiPath) != -1)
            {
                if (orgProtocol.IndexOf(IsapiPath + ",") != -1)
                {
                    dir.Properties["FilterLoadOrder"].Value = orgProtocol.Replace(IsapiPath + ",", "");
                }
                else if (orgProtocol.IndexOf("," + IsapiPath) != -1)
                {
                    dir.Properties["FilterLoadOrder"].Value = orgProtocol.Replace("," + IsapiPath, "");
                }
                else
                {
                    dir.Properties["FilterLoadOrder"].Value = orgProtocol.Replace(IsapiPath, "");
                }
                // The shortened load order is committed before the filter's own node is deleted
                // below, so the list no longer names a filter that is about to disappear.
                dir.CommitChanges();
            }
            try
            {
                // Find throws when no such child exists, which the empty catch absorbs; the method
                // returns true whenever the load-order step did not throw.
                DirectoryEntry child = dir.Children.Find(IsapiPath, "IIsFilter");
                if (child != null)
                    dir.Children.Remove(child);
            }
            catch (System.Exception)
            {
            }
            return true;
        }

        /// <summary>
        /// Remove HTTP filter from web server.
        /// </summary>
        /// <param name="IISid">Web site ID</param>
        private static void checkAndRemoveFilter(int IISid)
        {
            try
            {
                // Wrapper that turns any failure in the filter removal into a silent no-op, so
                // callers can run it unconditionally.
                UnInstallArchivingFilter(IISid);
            }
            catch (System.Exception)
            {
            }
        }

        /// <summary>
        /// Check and remove archiving HTTP filter directory.
        /// </summary>
        /// <param name="IIsid">Web site ID</param>
        private static void checkAndRemoveDir(string IIsid)
        {
            String strVD = "IIS://Localhost/W3SVC/";
            String redirectDir = "redirectee";
            try
            {
                String parms = strVD + IIsid + "/Root";
                // Remove "redirectee" virtual directory.
                DeleteVDir(parms, redirectDir);
            }
            catch (System.Exception)
            {
            }
        }

        /// <summary>
        /// Remove virtual directory.
        /// </summary>
        /// <param name="metabasePath">Web site metabase</param>
        /// <param name="vDirName">virtual directory name</param>
        /// <returns>Error code if failed.</returns>
        private static int DeleteVDir(String metabasePath, String vDirName)
        {
            try
            {
                // Removes the child named vDirName only when the parent's schema class ends in
                // "Server" or "VirtualDir". The child is searched under the parent's own class
                // name, so a site root of class IIsWebVirtualDir matches only a child virtual
                // directory. A parent of another class returns 0 without changes, and a missing
                // child makes Find throw, which returns zVitualDirectoryDeleteError.
                DirectoryEntry child = new DirectoryEntry(metabasePath);
                String aClass = child.SchemaClassName.ToString();
                if (aClass.EndsWith("Server") || aClass.EndsWith("VirtualDir"))
                {
                    DirectoryEntries children = child.Children;
                    DirectoryEntry item = children.Find(vDirName, aClass);
                    if (item != null)
                    {
                        children.Remove(item);
                    }
                    child.CommitChanges();
                }
            }
            catch (Exception)
            {
                return zVitualDirectoryDeleteError;
            }

            return 0;
        }

        /// <summary>
        /// Check and mend the security policy of web site.
        /// </summary>
        /// <param name="IIsid">Web site ID</param>
        private static void checkAndMendConfig(int IIsid)
        {
            // Fallback pass run from UndoAveSP2007AspConfiguration's finally block. It removes the
            // custom trust level declaration and repoints any trust element still using it. The
            // level becomes WSS_Minimal when the archive config file is missing, when it has no
            // entry for this site, or when the stored firstLevel is itself AveTrustLevel.
            // Otherwise the stored value is used, for example "WSS_Medium". Any failure, such as
            // an entry without firstLevel, is swallowed and web.config is left unsaved.
            try
            {
                string sitepath = GetWebSitePhysicalPath(IIsid.ToString());
                string WebConfigFile = sitepath + "\\web.config";
                System.Xml.XmlDocument webconfigdoc = new System.Xml.XmlDocument();
                // A null XmlResolver stops Load from fetching external DTDs or entities referenced
                // by the file.
                webconfigdoc.XmlResolver = null;
                webconfigdoc.Load(WebConfigFile);

                XmlNode levelNode = webconfigdoc.SelectSingleNode("/configuration/system.web/securityPolicy/trustLevel[@name='AveTrustLevel']");

                if (levelNode != null)
                {
                    levelNode.ParentNode.RemoveChild(levelNode);
                }
                XmlNode trustNode = webconfigdoc.SelectSingleNode("/configuration/system.web/trust[@level='AveTrustLevel']");
                if (trustNode != null)
                {
                    XmlDocument aveconfigdoc = new XmlDocument();
                    aveconfigdoc.XmlResolver = null;
                    string aveconfigfile = GetParameter.getinstallpath() + "\\bin\\SP2007Arch\\config\\ArchiveConfig.xml";
                    if (File.Exists(aveconfigfile))
                    {
                        aveconfigdoc.Load(aveconfigfile);
                        // The site id is matched as text against the name attribute, so site 1
                        // selects website[@name='1'].
                        XmlNode node = aveconfigdoc.SelectSingleNode("/archiveconfig/website[@name='" + IIsid.ToString() + "']");
                        string level = null;
                        if (node == null)
                        {
                            level = "WSS_Minimal";
                        }
                        else
                        {
                            level = node.Attributes["firstLevel"].Value;
                            if (level == "AveTrustLevel")
                            {
                                level = "WSS_Minimal";
                            }
                        }
                        trustNode.Attributes["level"].Value = level;
                    }
                    else
                    {
                        trustNode.Attributes["level"].Value = "WSS_Minimal";
                    }
                }

                // Reached only when every earlier step succeeded; the file is rewritten even if
                // neither node was present.
                webconfigdoc.Save(WebConfigFile);
            }
            catch (System.Exception)
            {
            }
        }

        /// <summary>
        /// Undo the security policy of web site.
        /// </summary>
        /// <param name="WebConfigFile">Web config file</param>
        /// <param name="IISid">Web site ID</param>
        /// <param name="AveConfigPath">The relative path of ArchiveBrower configuration file</param>
        /// <returns>Error code if failed.</returns>
        private static int UndoConfiguration(string WebConfigFile, int IISid, string AveConfigPath)
        {
            // Chooses the trust level to restore from the site's archive config entry. A missing
            // entry or an empty firstLevel gives WSS_Minimal, and other values are used as stored.
            // "Full" returns 0 at once, leaving web.config and the per-site level file untouched.
            // In that case the later checkAndMendConfig pass removes the declaration and sets the
            // trust element to Full.
            try
            {
                System.Xml.XmlDocument aveconfigdoc = new System.Xml.XmlDocument();
                aveconfigdoc.XmlResolver = null;
                // AveConfigPath must end in a separator; UndoAveSP2007AspConfiguration passes one
                // ending in "config\\". A missing or unreadable file returns
                // zConfigFileOperationError before web.config is opened.
                aveconfigdoc.Load(AveConfigPath + "ArchiveConfig.xml");

                XmlNode node = aveconfigdoc.SelectSingleNode("/archiveconfig/website[@name='" + IISid + "']");
                string level=null;
                if (node != null)
                {

                    level = node.Attributes["firstLevel"].Value;
                    if (level == "")
                    {
                        level = "WSS_Minimal";
                    }
                    else
                    {

                        if (level == "Full")
                        {
                            return 0;
                        }
                    }
                }
                else
                {
                    level = "WSS_Minimal";
                }

               

                XmlDocument webconfigdoc = new XmlDocument();
                webconfigdoc.XmlResolver = null;
                webconfigdoc.Load(WebConfigFile);
                // Only a trust element that still points at AveTrustLevel is changed, so a site
                // already set to another level keeps it.
                XmlNode trustnode = webconfigdoc.SelectSingleNode("/configuration/system.web/trust[@level='AveTrustLevel']");
                if (trustnode != null)
                {
                    trustnode.Attributes["level"].Value = level ;
                }

                XmlNode levelnode = webconfigdoc.SelectSingleNode("/configuration/system.web/securityPolicy/trustLevel[@name='AveTrustLevel']");
                if (levelnode != null)
                {
                    levelnode.ParentNode.RemoveChild(levelnode);
                }
                webconfigdoc.Save(WebConfigFile);

                // Deletes the per-site level file, for example "...\\config\\1_level.config" for
                // site 1; File.Delete does nothing when the file is absent.
                File.Delete(AveConfigPath + IISid + "_level.config");
            }
            catch (System.Exception)
            {
                return zConfigFileOperationError;
            }
            return 0;
        }

        /// <summary>
        /// undo for iis sp archive configuration changed version
        /// </summary>
        /// <param name="IISid">the id of iis website going to process</param>
        /// <param name="VaultClient">the installation path of the client</param>
        /// <returns></returns>
        private static int UndoAveSP2007AspConfiguration(int IISid, string VaultClient)
        {
            // Runs the web.config undo and then the virtual-directory removal. The codes of both
            // steps are stored in nRetVal, but 0 is returned whenever no exception escapes, and
            // zConfigFileOperationError is returned when one does.
            try
            {
                String strVD = "IIS://Localhost/W3SVC/";
                String redirectDir = "redirectee";
                // VaultClient is joined with a leading separator here, so it is expected without a
                // trailing one.
                String AveConfigPath = VaultClient + "\\bin\\SP2007Arch\\config\\";
                int nRetVal;

                String WebSitePhysical = GetWebSitePhysicalPath(IISid.ToString());
                // Undo the modification of web.config.
                nRetVal = UndoConfiguration(WebSitePhysical + "\\web.config", IISid, AveConfigPath);
                // Remove "redirectee" virtual directory.
                nRetVal = DeleteVDir(strVD + IISid + "/Root", redirectDir);

                return 0;
            }
            catch (System.Exception)
            {
                return zConfigFileOperationError;
            }
            finally
            {
                // The finally block runs on success and on failure, repeating each undo step as a
                // fallback: config mend, then filter removal, then virtual directory removal. Each
                // of these swallows its own errors, so none of them can replace the return value.
                checkAndMendConfig(IISid);
                checkAndRemoveFilter(IISid);
                checkAndRemoveDir(IISid.ToString());
            }

        }


        /// <summary>
        /// Remove the archive browser.
        /// </summary>
        public static void RemoveArchimg()
        {
            
            // Overload without arguments that reads the SharePoint hive root from the registry.
            // When it is unavailable the method returns without changing anything.
            String path = GetWebSitePhysicalPath();
            if(path==null)
            {
                return ;
            }
            XmlDocument doc = new XmlDocument();
            doc.XmlResolver = null;
            // The hive path must end in a separator, because "TEMPLATE" is appended directly.
            doc.Load(path + "TEMPLATE\\XML\\DOCICON.XML");
            XmlNode DocIcons = doc.SelectSingleNode("DocIcons");

            // Removes every ByExtension mapping whose Value equals the name of a file in
            // data\archimg, and deletes the matching image from TEMPLATE\IMAGES.
            foreach (XmlElement toElems in DocIcons.ChildNodes)
            {
                if (toElems.Name == "ByExtension")
                {

                    XmlNodeList toList = toElems.ChildNodes;
                    // ChildNodes is live, so removing an element shifts later siblings down by
                    // one. i-- makes the loop revisit the same index, and n-- keeps the bound on
                    // the shorter list. For children [a,b,c] with b matching at i=1, i returns to
                    // 1 on c and n drops from 3 to 2.
                    int n = toList.Count;
                    for (int i = 0; i < n; i++)
                    {
                        XmlElement toElem = (XmlElement)toList[i];
                        try
                        {
                            // The folder is listed again for each mapping, and it sits inside the
                            // try, so a missing archimg folder skips that mapping instead of
                            // aborting the method.
                            String[] files = Directory.GetFiles(GetParameter.getinstallpath() + "\\data\\archimg");
                            foreach (String str in files)
                            {
                                // For "C:\\App\\data\\archimg\\arc.gif", Substring(index + 1) is
                                // "arc.gif" for the comparison, while Substring(index) keeps the
                                // leading backslash and gives "TEMPLATE\\IMAGES\\arc.gif".
                                int index = str.LastIndexOf("\\");

                                    if (toElem.GetAttribute("Value") == str.Substring(index + 1))
                                    {
                                        i--;
                                        n--;
                                        toElems.RemoveChild(toElem);
                                        File.Delete(path + "TEMPLATE\\IMAGES" + str.Substring(index));
                                    }
                            }
                        }
                        catch
                        {
                        }
                    }
                }
            }
            // Saved after all mappings are processed, and before the STSADM steps below, which do
            // not touch this file.
            doc.Save(path + "TEMPLATE\\XML\\DOCICON.XML");

            // STSADM is run with the config folder as the current directory. The solution is
            // retracted from all content URLs first and deleted only after that process exits,
            // because SharePoint does not delete a solution that is still deployed.
            Directory.SetCurrentDirectory(GetParameter.getinstallpath() + "\\bin\\SP2007Arch\\Config\\");
            string aveinstallPath = System.Environment.GetEnvironmentVariable("CommonProgramFiles");
            // CommonProgramFiles, for example "C:\\Program Files\\Common Files", leads to
            // STSADM.EXE in the version 12 hive of SharePoint 2007.
            string stsadm = aveinstallPath + "\\Microsoft Shared\\web server extensions\\12\\BIN\\STSADM.EXE";
            string arg = "-o retractsolution -local -allcontenturls -name ArchiveBrowser.wsp";
            Process sp = Process.Start(stsadm, arg);
            sp.StartInfo.CreateNoWindow = true;
            if (sp != null)
            {
                sp.WaitForExit();
                sp.Close();
            }
            arg = "-o deletesolution -name ArchiveBrowser.wsp";
            sp = Process.Start(stsadm, arg);
            sp.StartInfo.CreateNoWindow = true;
            if (sp != null)
            {
                sp.WaitForExit();
                sp.Close();
            }

            string webconfig = GetParameter.getinstallpath() + "\\bin\\SP2007Arch\\Config\\ArchiverSearch.config";
            Directory.SetCurrentDirectory(GetParameter.getinstallpath() + "\\bin\\SP2007Arch\\Config\\");
            aveinstallPath = System.Environment.GetEnvironmentVariable("CommonProgramFiles");
            stsadm = aveinstallPath + "\\Microsoft Shared\\web server extensions\\12\\BIN\\STSADM.EXE";
            // The two web part packages are removed one after the other, each waiting for the
            // previous STSADM process to exit.
            arg = "-o deletewppack -name ArchiveBrowserSetUp.CAB";
            sp = Process.Start(stsadm, arg);
            sp.StartInfo.CreateNoWindow = true;
            sp.WaitForExit();
            arg = "-o deletewppack -name ArchiverSearch.cab";
            sp = Process.Start(stsadm, arg);
            sp.StartInfo.CreateNoWindow = true;
            sp.WaitForExit();

            //restore the original searchresults aspx in the layouts folder

            string sysroot = System.Environment.SystemDirectory.ToString();
            int index1 = sysroot.IndexOf("\\");
            sysroot = sysroot.Substring(0, index1);

            // Restores the original search results page from its ".ave" backup. The current page
            // is deleted first because File.Move throws when the destination exists. If no backup
            // exists, the current page is kept.
            StringBuilder filePath = new StringBuilder();

            filePath.Append(path+"\\TEMPLATE\\LAYOUTS");

            if (File.Exists(filePath + "\\osssearchresults.aspx.ave"))
            {
                if (File.Exists(filePath + "\\osssearchresults.aspx"))
                {
                    File.Delete(filePath + "\\osssearchresults.aspx");
                }
                File.Move(filePath + "\\osssearchresults.aspx.ave", filePath + "\\osssearchresults.aspx");
            }
        }

        /// <summary>
        /// 
        /// get the sharepoint root installation directory
        /// </summary>
        /// <returns>Get the sharepoint root installation directory</returns>
        private static string GetWebSitePhysicalPath()
        {
            // Reads "Location" under the SharePoint 2007 (12.0) Web Server Extensions key. A
            // missing key or value raises an exception, which turns into a null result. The
            // finally block closes the LocalMachine root handle.
            Microsoft.Win32.RegistryKey aveserverRegKey = null;
            try
            {
                aveserverRegKey = Microsoft.Win32.Registry.LocalMachine;
                Microsoft.Win32.RegistryKey sharepointKey = aveserverRegKey.OpenSubKey("Software\\Microsoft\\Shared Tools\\Web Server Extensions\\12.0");
                return sharepointKey.GetValue("Location").ToString();
            }
            catch
            {
                return null;
            }
            finally
            {
                if (aveserverRegKey != null)
                {
                    aveserverRegKey.Close();
                }
            }
        }

        /// <summary>
        /// Delete the archive data and configuration files
        /// </summary>
        public static void DeleteFiles()
        {
            
            try
            {
                // Reads the install root from the "path" value under the product's HKLM key. It
                // deletes the SP2007 archive data folder recursively and then the search config
                // file. The root must end in a separator for the appended "data\\" and "bin\\".
                // Any failure, including a missing key, logs L0045, and a failure on the folder
                // skips the file deletion.
                Microsoft.Win32.RegistryKey serverKey2;
                serverKey2 = Microsoft.Win32.Registry.LocalMachine;
                Microsoft.Win32.RegistryKey aveKey2 = serverKey2.OpenSubKey("Software\\ralmeno\\DocAve4");
                String installpath = aveKey2.GetValue("path").ToString();
                if (Directory.Exists(installpath + "data\\SP2007\\Arch"))
                {
                    Directory.Delete(installpath + "data\\SP2007\\Arch", true);
                }
                File.Delete(installpath + "bin\\SP2007Arch\\config\\ArchiverSearch.config");
            }
            catch (Exception ex)
            {
                IUSSAPVCService.myLog.Error(IUSSAPVCService.log.GetString("L0045", IUSSAPVCService.culture), ex);
            }
        }
    }


}

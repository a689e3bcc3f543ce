/*
 * Turns the agent check boxes on the installer form into install and removal steps on SharePoint
 * 2007 or 2010. Those steps are helper executables, GAC assemblies, WSP solutions, files under the
 * web site's TEMPLATE folder, DOCICON.XML edits and attributes stored through GetParameter. Most
 * methods compare a has... flag with a check box and act only when the two disagree. FlagSP07 and
 * FlagSP10 pick the version branch; where they are separate ifs, both run when both are set.
 * ConfigRCConfig writes the two-character rcConfig value that ConfigIISLogForReportCenter parses,
 * and each Dsofile method checks the other feature's has... flag before touching the shared DLL.
 */
using System;
using System.Data;
using System.Text;
using System.Windows.Forms;
using System.Xml;
using System.Diagnostics;
using System.IO;
using System.Threading;
using System.Collections;
using System.Security.Principal;
using System.Resources;
using DradaLio;
using Ralmeno.Common;
using DradaLio.NorreZoSolution;

namespace ElbeTix
{
    partial class Form1 : Form
    {
        /// <summary>
        /// Installs or removes the Report Center solution only when hasReportCenter and the Report
        /// Center check box disagree; when they agree nothing happens. Each branch has its own try,
        /// so a failure there is logged with a localized message and the exception, while the outer
        /// catch only sees errors raised outside those blocks.
        /// </summary>
        private void ConfigReportCenter()
        {
            try
            {
                // New install: on SharePoint 2007 a helper executable deploys the packaged WSP,
                // and on 2010 the NorreZoSP2010ReportCenter wrapper installs it tagged with the
                // DocAve version string; with both flags set both run.
                if (!hasReportCenter && panelAgentType07_CB_ReportCenter.Checked)
                {
                    try
                    {
                        if (FlagSP07)
                        {
                            Process process = new Process();
                            process.StartInfo.FileName = GetParameter.getpath() + @"bin\DocAve.SP2007.ReportCenter.SolutionInstall.exe";
                            // Arguments are the verb, the full WSP path in double quotes so a path
                            // with spaces stays one argument, and a trailing true, e.g. Install
                            // "<install path>bin\reportcenter\AveReportCenter.wsp" true.
                            process.StartInfo.Arguments = "Install \"" + GetParameter.getpath() + "bin\\reportcenter\\AveReportCenter.wsp\"" + " true";
                            process.StartInfo.WindowStyle = ProcessWindowStyle.Hidden;
                            process.Start();
                            // Waiting for the helper to exit keeps the deployment finished before
                            // the method moves on; the info line is written once it exits, and its
                            // exit code is not read.
                            process.WaitForExit();
                            myLog.Info("Install Report Center solution success.");
                        }

                        if (Form1.FlagSP10)
                        {
                            NorreZoSP2010ReportCenter reportCenter = new NorreZoSP2010ReportCenter("DocAve.SP2010.ReportCenter.wsp");
                            reportCenter.Install(GetParameter.getpath() + @"bin\SP2010\ReportCenter\DocAve.SP2010.ReportCenter.wsp", AveAgentCheck.GetDocAveVersion());
                            
                        }
                    }
                    catch (Exception ex)
                    {
                        myLog.Error(log.GetString("L0008", culture), ex);
                    }
                    
                }

                // Removal path, taken only when hasReportCenter is set and the box has been
                // cleared.
                if (hasReportCenter && !panelAgentType07_CB_ReportCenter.Checked)
                {
                    try
                    {
                        if (FlagSP07)
                        {
                            Process process = new Process();
                            process.StartInfo.FileName = GetParameter.getpath() + @"bin\DocAve.SP2007.ReportCenter.SolutionInstall.exe";
                            // Unlike install, the uninstall call passes just the solution name
                            // rather than a file path, followed by false.
                            process.StartInfo.Arguments = "Uninstall AveReportCenter.wsp" + " false";
                            process.StartInfo.WindowStyle = ProcessWindowStyle.Hidden;
                            process.Start();
                            process.WaitForExit();
                            myLog.Info("UnInstall Report Center solution success.");
                        }

                        if (Form1.FlagSP10)
                        {
                            NorreZoSP2010ReportCenter reportCenter = new NorreZoSP2010ReportCenter("DocAve.SP2010.ReportCenter.wsp");
                            reportCenter.Uninstall(false);
                        }
                    }
                    catch (Exception ex)
                    {
                        Form1.myLog.Error(Form1.log.GetString("L0009", Form1.culture), ex);
                    }
                    
                }
            }
            catch (Exception e)
            {
                myLog.Error("ConfigReportCenter() error:" + e.ToString());
            }
        }

        /// <summary>
        /// When the Report Center box is ticked, starts the IIS log configuration tool with two 0/1
        /// flags taken from the stored rcConfig attribute; when the box is clear it does nothing.
        /// </summary>
        private void ConfigIISLogForReportCenter()
        {
            try
            {
                if (panelAgentType07_CB_ReportCenter.Checked)
                {
                    // Both flags default to "0", and those defaults are what get passed when
                    // rcConfig is missing, unreadable or not exactly two characters long.
                    string isEnableSilverlightMIME="0";
                    string isEnableDownloadRanking="0";

                    try
                    {
                        XmlNode xn = GetParameter.ReadVCEnv();
                        // The node from ReadVCEnv is cast to XmlElement to reach HasAttribute; a
                        // null node makes HasAttribute throw and a non-element node makes the cast
                        // throw, and either way the catch below keeps the defaults.
                        XmlElement FoundNode = (XmlElement)xn;

                        if (FoundNode.HasAttribute("rcConfig"))
                        {
                            string config = xn.Attributes["rcConfig"].Value.ToString();
                            // Character 0 is the Silverlight MIME flag and character 1 the
                            // download ranking flag, the same order ConfigRCConfig concatenates
                            // them in; e.g. "10" gives Silverlight on and ranking off, while "1"
                            // or "101" fails the length check and is ignored.
                            if(!String.IsNullOrEmpty(config) && config.Length==2)
                            {
                                isEnableSilverlightMIME = config.Substring(0,1);
                                isEnableDownloadRanking = config.Substring(1,1);
                            }
                        }
                    }
                    catch (Exception ex)
                    {
                        myLog.Error("Get rcConfig value error: " + ex.ToString());
                    }



                    // The presence check accepts either executable, while the one actually started
                    // is chosen by FlagSP10 below.
                    if (System.IO.File.Exists(GetParameter.getpath() + @"bin\SyroTor.exe") || System.IO.File.Exists(GetParameter.getpath() + @"bin\DocAve.SP2010.ReportCenter.IISLogConfigDeployment.exe"))
                    {
                        Process process = new Process();

                        if (Form1.FlagSP10)
                        {
                            process.StartInfo.FileName = GetParameter.getpath() + @"bin\DocAve.SP2010.ReportCenter.IISLogConfigDeployment.exe";
                        }
                        else
                        {
                            process.StartInfo.FileName = GetParameter.getpath() + @"bin\SyroTor.exe";
                        }
                        
                        // The flags go out as two separate arguments, Silverlight first, e.g. "1
                        // 0".
                        process.StartInfo.Arguments = isEnableSilverlightMIME + " " + isEnableDownloadRanking;
                        process.StartInfo.UseShellExecute = false;
                        process.StartInfo.CreateNoWindow = true;
                        // The tool is started without waiting for it, so the method returns while
                        // it may still be running, and the info message says nothing about its
                        // outcome.
                        process.Start();
                        myLog.Info("Run SyroTor.exe successful.");
                    }
                    else
                    {
                        myLog.Error("Can not find IISLogConfigExe.");
                    }

                }
            }
            catch (Exception e)
            {
                myLog.Error("ConfigIISLog() error:" + e.ToString());
            }
        }

        /// <summary>
        /// Adds the Livelink migration event handler assembly to the GAC when the box is newly
        /// ticked, or removes it when newly cleared. FlagSP10 picks the 2010 assembly name and
        /// every other case falls to the 2007 name, so one assembly is handled per change.
        /// </summary>
        private void ConfigLivelinkMigrationMossAgent()
        {
            try
            {
                if (!hasLiveLink && LivelinkMigrationMossAgent.Checked)
                {
                    if (Form1.FlagSP10)
                    {
                        AveService.InstallGACDll("DocAve.SP2010.LivelinkMigration.TaskEventHandler", GetParameter.getpath(), myLog);
                    }
                    else
                    {
                        AveService.InstallGACDll("AveLivelinkTaskEventHandler", GetParameter.getpath(), myLog);
                    }

                }
                else if (hasLiveLink && !LivelinkMigrationMossAgent.Checked)
                {
                    if (Form1.FlagSP10)
                    {
                        AveService.UninstallGACDll("DocAve.SP2010.LivelinkMigration.TaskEventHandler", GetParameter.getpath(), myLog);
                    }
                    else
                    {
                        AveService.UninstallGACDll("AveLivelinkTaskEventHandler", GetParameter.getpath(), myLog);
                    }
                }
            }
            catch (Exception e)
            {
                myLog.Error("ConfigLivelinkMigrationMossAgent() error:" + e.ToString());
            }
        }

        /// <summary>
        /// Same pattern for Lotus Notes migration: the link tracking assembly goes into or out of
        /// the GAC, chosen by FlagSP10 with the 2007 name as the fallback.
        /// </summary>
        private void ConfigLotusMigrationMossAgent()
        {
            try
            {
                if (!hasLotusMoss && MigrationMossAgent.Checked)
                {

                    if (Form1.FlagSP10)
                    {
                        
                        AveService.InstallGACDll("DocAve.SP2010.LotusNotesMigration.LinkTracking", GetParameter.getpath(), myLog);
                    }
                    else
                    {
                        AveService.InstallGACDll("ValdeTro", GetParameter.getpath(), myLog);
                    }



                    //install NotesLinkTracking.aspx
                    if (File.Exists(GetParameter.getpath() + @"bin\NotesLinkTracking\AveLinkTracking.aspx"))
                    {
                        // On install the link tracking page is also copied into TEMPLATE\LAYOUTS
                        // under the web site physical path, overwriting any existing copy; when
                        // the source page is absent the copy is skipped without a log entry.
                        File.Copy(GetParameter.getpath() + @"bin\NotesLinkTracking\AveLinkTracking.aspx", GetParameter.GetWebSitePhysicalPath() + @"TEMPLATE\LAYOUTS\AveLinkTracking.aspx", true);
                    }
                }
                else if (hasLotusMoss && !MigrationMossAgent.Checked)
                {
                    // Removal only takes the assembly out of the GAC; the page copied at install
                    // time is not deleted in this branch.
                    if (Form1.FlagSP10)
                    {
                        AveService.UninstallGACDll("DocAve.SP2010.LotusNotesMigration.LinkTracking", GetParameter.getpath(), myLog);
                    }
                    else
                    {
                        AveService.UninstallGACDll("ValdeTro", GetParameter.getpath(), myLog);
                    }
                }
            }
            catch (Exception e)
            {
                myLog.Error("ConfigLotusMigrationMossAgent() error:" + e.ToString());
            }
        }

        /// <summary>
        /// Installs or removes the end user file migration feature. Install copies the client CAB
        /// into a folder under TEMPLATE\layouts, creating the folder first if needed, then deploys
        /// the solution; removal takes the solution down and deletes that folder with its contents.
        /// The 2007 and 2010 branches are separate ifs, so both run when both flags are set.
        /// </summary>
        private void ConfigFileMigrator()
        {
            try
            {
                if (!hasFileMigrator && FileMigrator.Checked)
                {

                    string websitepath = GetParameter.GetWebSitePhysicalPath();

                    if (FlagSP07)
                    {
                        // The CAB copy has its own try, so a missing or locked CAB is logged and
                        // the solution is still installed afterwards.
                        try
                        {
                            if (System.IO.File.Exists(GetParameter.getpath() + @"bin\FileMigrator\Config\AveUploadFolders.cab"))
                            {
                                // Both branches overwrite an existing CAB; the only difference is
                                // that the else branch creates the destination folder first.
                                if (System.IO.Directory.Exists(websitepath + @"TEMPLATE\LAYOUTS\EndUserFileMigration"))
                                {
                                    System.IO.File.Copy(GetParameter.getpath() + @"bin\FileMigrator\Config\AveUploadFolders.cab", websitepath + @"TEMPLATE\LAYOUTS\EndUserFileMigration\AveUploadFolders.cab", true);
                                }
                                else
                                {
                                    System.IO.Directory.CreateDirectory(websitepath + @"TEMPLATE\LAYOUTS\EndUserFileMigration");
                                    System.IO.File.Copy(GetParameter.getpath() + @"bin\FileMigrator\Config\AveUploadFolders.cab", websitepath + @"TEMPLATE\LAYOUTS\EndUserFileMigration\AveUploadFolders.cab", true);
                                }
                            }
                            else
                            {
                                myLog.Warn("no cab");
                            }
                        }
                        catch (Exception e)
                        {
                            myLog.Error("copy cab error: " + e.ToString());
                        }

                        // After the OCX webpart solution is installed, UninstallMapp is called;
                        // the removal branch below calls it too.
                        AveService.InstallOCXWebpart("EndUserFileMigration.wsp", GetParameter.getpath(), myLog);
                        AveService.UninstallMapp(myLog);
                    }


                    if (FlagSP10)
                    {
                        try
                        {
                            // The 2010 layout uses a Docave\SP2010 subfolder, and the same guarded
                            // copy is repeated with the 2010 CAB name.
                            if(System.IO.File.Exists(GetParameter.getpath() + @"bin\SP2010\FileMigrator\DocAve.SP2010.FileMigration.EndUser.cab"))
                            {
                                if(System.IO.Directory.Exists(websitepath + @"TEMPLATE\layouts\Docave\SP2010\EndUserFileMigration"))
                                {
                                    System.IO.File.Copy(GetParameter.getpath() + @"bin\SP2010\FileMigrator\DocAve.SP2010.FileMigration.EndUser.cab",websitepath + @"TEMPLATE\layouts\Docave\SP2010\EndUserFileMigration\DocAve.SP2010.FileMigration.EndUser.cab",true);
                                }
                                else
                                {
                                    System.IO.Directory.CreateDirectory(websitepath + @"TEMPLATE\layouts\Docave\SP2010\EndUserFileMigration");
                                    System.IO.File.Copy(GetParameter.getpath() + @"bin\SP2010\FileMigrator\DocAve.SP2010.FileMigration.EndUser.cab", websitepath + @"TEMPLATE\layouts\Docave\SP2010\EndUserFileMigration\DocAve.SP2010.FileMigration.EndUser.cab", true);
                                }
                            }
                            else
                            {
                                myLog.Warn("no cab");
                            }
                        }
                        catch (Exception ex)
                        {
                            myLog.Error("copy cab error: " + ex.ToString());
                        }

                        // The wrapper is built from the solution file name and installs from the
                        // full package path, tagged with the DocAve version string.
                        NorreZoSP2010FileMigrationEndUser endUser = new NorreZoSP2010FileMigrationEndUser("DocAve.SP2010.FileMigration.EndUser.wsp");
                        endUser.Install(GetParameter.getpath()+@"bin\SP2010\FileMigrator\DocAve.SP2010.FileMigration.EndUser.wsp",AveAgentCheck.GetDocAveVersion());

                    }

                }

                // Removal: on 2007 the feature, the webpart solution and UninstallMapp run before
                // the CAB folder is deleted; on 2010 the solution is uninstalled and the 2010
                // folder deleted. Any exception here goes to the outer catch, so a failing step
                // stops the remaining steps of this method.
                if (!FileMigrator.Checked && hasFileMigrator)
                {

                    string websitepath = GetParameter.GetWebSitePhysicalPath();

                    if (FlagSP07)
                    {
                        AveService.UninstallFeature(myLog);
                        AveService.UninstallOCXWebpart("EndUserFileMigration.wsp", GetParameter.getpath(), myLog);
                        AveService.UninstallMapp(myLog);
                        if (System.IO.Directory.Exists(websitepath + @"TEMPLATE\LAYOUTS\EndUserFileMigration"))
                        {
                            // Passing true makes the delete recursive, so the CAB and anything
                            // else in the folder go with it.
                            System.IO.Directory.Delete(websitepath + @"TEMPLATE\LAYOUTS\EndUserFileMigration", true);
                        }
                    }


                    if (FlagSP10)
                    {
                        NorreZoSP2010FileMigrationEndUser endUser = new NorreZoSP2010FileMigrationEndUser("DocAve.SP2010.FileMigration.EndUser.wsp");
                        endUser.Uninstall(false);
                        if (System.IO.Directory.Exists(GetParameter.GetWebSitePhysicalPath() + @"TEMPLATE\layouts\Docave\SP2010\EndUserFileMigration"))
                        {
                            System.IO.Directory.Delete(GetParameter.GetWebSitePhysicalPath() + @"TEMPLATE\layouts\Docave\SP2010\EndUserFileMigration",true);
                        }

                    }
                  
                }
            }
            catch (Exception ex)
            {
                // Only failures outside the CAB-copy blocks reach this catch, which logs a
                // localized message with the exception.
                myLog.Error(log.GetString("L0018", culture), ex);
            }
        }

        

        /// <summary>
        /// Handles the connector agent's two third-party assemblies in the GAC, and also removes
        /// the file share and multimedia connector solutions when their boxes have been cleared;
        /// this method has no install branch for those two agents.
        /// </summary>
        private void ConfigConnectorAgent()
        {
            try
            {
                if (ConnectorAgent.Checked && !hasConnector)
                {
                    // Both assemblies are installed together and removed together in the same
                    // order, keyed on ConnectorAgent and hasConnector.
                    AveService.InstallGACDll("com.mosso.cloudfiles", GetParameter.getpath(), myLog);
                    AveService.InstallGACDll("log4net", GetParameter.getpath(), myLog);
                }
                if (!ConnectorAgent.Checked && hasConnector)
                {
                    AveService.UninstallGACDll("com.mosso.cloudfiles", GetParameter.getpath(), myLog);
                    AveService.UninstallGACDll("log4net", GetParameter.getpath(), myLog);
                }

                if (!FileshareAgent.Checked && hasFileshareAgent)
                {
                    if (FlagSP07)
                    {
                        // On 2007 the solution is removed with the generic UnistallWSP helper
                        // pointed at the Connector folder; on 2010 the matching wrapper class
                        // uninstalls it.
                        AveService.UnistallWSP("RalmeNoSPFileConnector.wsp", GetParameter.getpath() + @"bin\Connector\", true, myLog);
                    }

                    if (FlagSP10)
                    {
                        NorreZoSP2010ConnectorContentLibrary contentLibrary = new NorreZoSP2010ConnectorContentLibrary("DocAve.SP2010.Connector.ContentLibrary.wsp");
                        contentLibrary.Uninstall(false);
                    }
                }

                if (!MultimediaAgent.Checked && hasMultimediaAgent)
                {
                    if (FlagSP07)
                    {
                        AveService.UnistallWSP("RalmeNoSPMediaConnector.wsp", GetParameter.getpath() + @"bin\Connector\", true, myLog);
                    }

                    if (FlagSP10)
                    {
                        NorreZoSP2010ConnectorMediaLibrary medialibrary = new NorreZoSP2010ConnectorMediaLibrary("DocAve.SP2010.Connector.MediaLibrary.wsp");
                        medialibrary.Uninstall(false);
                    }
                }
            }
            catch (Exception e)
            {
                myLog.Error("ConfigConnectorAgent() error:" + e.ToString());
            }
        }

        /// <summary>
        /// The Dsofile DLL is shared by the file migrator and the connector agent, so this method
        /// only installs or removes it when hasConnector is clear; e.g. removing the file migrator
        /// while hasConnector is set leaves the DLL in place for the connector.
        /// </summary>
        private void ConfigDsofileForFileMigrator()
        {
            if (!hasFileMigrator && FileMigrator.Checked)
            {
                if (!hasConnector)
                {
                    AveService.InstallDsofileDLL();
                }
            }
            else if (hasFileMigrator && !FileMigrator.Checked)
            {
                if (!hasConnector)
                {
                    AveService.UnInstallDsofileDLL();
                }
            }
        }

        /// <summary>
        /// Mirror of ConfigDsofileForFileMigrator from the connector side, guarded by
        /// hasFileMigrator. Neither method looks at the other feature's check box, only its has...
        /// flag, and neither catches exceptions.
        /// </summary>
        private void ConfigDsofileForConnectorAgent()
        {
            if (ConnectorAgent.Checked && !hasConnector)
            {
                if (!hasFileMigrator)
                {
                    AveService.InstallDsofileDLL();
                }
            }
            else if (!ConnectorAgent.Checked && hasConnector)
            {
                if (!hasFileMigrator)
                {
                    AveService.UnInstallDsofileDLL();
                }
            }
        }

        /// <summary>
        /// For a newly selected archiver, adds archive icon mappings to DOCICON.XML, copies the
        /// archive icon images and deploys the archive browser. For a newly cleared one, removes
        /// the arc_ mappings and images and retracts the related solutions. Exceptions in the XML
        /// and file work are logged, and the solution steps still run after them.
        /// </summary>
        private void ConfigArchiver()
        {
            if (!hasArchiver && Archiver.Checked)
            {
                // If the SharePoint check fails, nothing is installed and a modal error dialog is
                // shown instead.
                if (AveAgentCheck.CheckSharepointVersion())
                {

                    string websitepath = GetParameter.GetWebSitePhysicalPath();

                    // A null web site path ends the method quietly with nothing changed.
                    if (websitepath == null)
                    {
                        return;
                    }

                    try
                    {

                        // Existing Mapping elements are first stored under keys Mapping1..MappingN
                        // in document order, so the loop that appends new arc_ mappings works over
                        // this fixed set rather than over the element list it is growing.
                        Hashtable hashMapping = new Hashtable();
                        XmlDocument doc = new XmlDocument();
                        doc.Load(websitepath + @"\TEMPLATE\XML\DOCICON.XML");
                        XmlNode xroot = doc.SelectSingleNode("DocIcons");
                        XmlElement root = (XmlElement)doc.GetElementsByTagName("ByExtension")[0];
                        XmlNodeList list = root.GetElementsByTagName("Mapping");
                        int j = 1;
                        foreach (XmlNode x in list)
                        {
                            XmlElement xe = (XmlElement)x;
                            hashMapping.Add("Mapping" + j.ToString(), xe);
                            j++;
                        }




                        // Every file in data\archimg is copied into TEMPLATE\IMAGES, overwriting.
                        // Substring from the last backslash keeps that backslash, so
                        // "...\archimg\arc_DOC.gif" lands as IMAGES\arc_DOC.gif.
                        string[] filenames = Directory.GetFiles(GetParameter.path + @"\data\archimg");
                        foreach (string filename in filenames)
                        {
                            int i = filename.LastIndexOf("\\");
                            File.Copy(filename, websitepath + @"\TEMPLATE\IMAGES" + filename.Substring(i), true);

                        }

                        // For each original mapping a copy keyed "arc_" plus the original key is
                        // built; e.g. Key "doc" becomes "arc_doc". It is appended only when a
                        // matching archive icon is found or the key is pdf; otherwise continue
                        // skips it. Each mapping has its own try, so one bad entry is logged and
                        // the rest carry on.
                        for (int i = 1; i <= hashMapping.Count; i++)
                        {
                            try
                            {
                                XmlElement xe = (XmlElement)hashMapping["Mapping" + i.ToString()];
                                XmlElement xe1 = doc.CreateElement("Mapping");
                                xe1.SetAttribute("Key", "arc_" + xe.GetAttribute("Key"));
                                // Splits the icon file name at dots; only the first part, and on
                                // 2007 the second, are used, so "icdoc.gif" gives "icdoc" and
                                // "gif".
                                string[] str = xe.GetAttribute("Value").Split('.');

                                if (Form1.FlagSP10)
                                {
                                    // On 2010 the icon is found by base name whatever its
                                    // extension: "icdoc.gif" gives "arc_ICDOC", which matches a
                                    // copied file arc_ICDOC.png and sets Value to "arc_ICDOC.png".
                                    // The comparison is case-sensitive, and j is reused as the
                                    // counter, so j equal to filenames.Length afterwards means no
                                    // match.
                                    String strkey = "arc_" + str[0].ToUpper();
                                    for (j = 0; j < filenames.Length; j++)
                                    {
                                        int iPath = filenames[j].LastIndexOf("\\") + 1;
                                        int iLastPoint = filenames[j].LastIndexOf('.');
                                        String imgName = filenames[j].Substring(iPath);//带后缀名
                                        if (strkey == filenames[j].Substring(iPath, iLastPoint - iPath))
                                        {
                                            xe1.SetAttribute("Value", imgName);
                                            break;
                                        }
                                    }
                                    // With no matching image, a pdf key falls back to arc_PDF.png
                                    // and every other key is skipped.
                                    if (j == filenames.Length)
                                    {
                                     
                                        if (xe.GetAttribute("Key").ToLower().Equals("pdf"))
                                        {
                                            xe1.SetAttribute("Value", "arc_PDF.png");
                                        }
                                        else
                                        {
                                            continue;
                                        }
                                    }
                             
                                }
                                else
                                {
                                    //set icons
                                    string iconsname1 = "arc_" + str[0].ToUpper() + "." + str[1];
                                    // On 2007 the archive icon keeps the original extension and
                                    // must already exist in IMAGES; for "icdoc.gif" that is
                                    // arc_ICDOC.gif. A Value with no dot makes str[1] throw, which
                                    // the per-mapping catch logs before moving on.
                                    if (File.Exists(websitepath + @"\TEMPLATE\IMAGES\" + iconsname1))
                                    {
                                        xe1.SetAttribute("Value", iconsname1);
                                    }
                                    else if (xe.GetAttribute("Key").ToLower().Equals("pdf"))
                                    {
                                        xe1.SetAttribute("Value", "arc_PDF.png");
                                    }
                                    else
                                    {
                                        continue;
                                    }
                                }
                                



                                // EditText and OpenControl are carried over only when the original
                                // mapping has them.
                                if (xe.HasAttribute("EditText"))
                                {
                                    xe1.SetAttribute("EditText", xe.GetAttribute("EditText"));
                                }

                                if (xe.HasAttribute("OpenControl"))
                                {
                                    xe1.SetAttribute("OpenControl", xe.GetAttribute("OpenControl"));
                                }

                                // The new element goes at the end of the same ByExtension element,
                                // after all the original mappings.
                                root.AppendChild(xe1);
                            }
                            catch (Exception ex)
                            {
                                myLog.Error(log.GetString("L0019", culture), ex);
                            }
                        }

                        try
                        {
                            // A generic arc_gen mapping is appended after the loop with an empty
                            // OpenControl; its own try keeps a failure here from stopping the
                            // save.
                            XmlElement xe1 = doc.CreateElement("Mapping");
                            xe1.SetAttribute("Key", "arc_gen");
                            xe1.SetAttribute("Value", "arc_ICGEN.gif");
                            xe1.SetAttribute("EditText", "Ralmeno Stub");
                            xe1.SetAttribute("OpenControl", "");
                            root.AppendChild(xe1);
                        }
                        catch (Exception ex)
                        {
                            myLog.Error(log.GetString("L0020", culture), ex);
                        }



                        // The document is written back only here, so a failure before this point
                        // leaves DOCICON.XML unchanged on disk, though images already copied stay
                        // in IMAGES.
                        doc.Save(websitepath + @"\TEMPLATE\XML\DOCICON.XML");

                    }
                    catch (Exception ex)
                    {
                        myLog.Error(log.GetString("L0021", culture), ex);
                    }

                    if (FlagSP07)
                    {
                        // The archive browser web part is installed only when JalnoRia is
                        // already in the GAC.
                        if (AveService.HasGACDll("JalnoRia", GetParameter.getpath(), myLog))
                        {
                            AveService.InstallWebpart("ArchiveBrowser.wsp", GetParameter.getpath() + "\\bin\\SP2007Arch\\Config\\", myLog);
                        }
                    }


                    if (Form1.FlagSP10)
                    {
                        NorreZoSP2010ArchiveBrowser archBrowser = new NorreZoSP2010ArchiveBrowser("DocAve.SP2010.Archive.Browser.wsp");
                        // On 2010 the archive browser solution is installed whether or not the
                        // DOCICON edit succeeded.
                        archBrowser.Install(GetParameter.getpath()+@"bin\SP2010\Arch\Browser\DocAve.SP2010.Archive.Browser.wsp",AveAgentCheck.GetDocAveVersion());
                    }

                }
                else
                {
                    errorForm = new ErrorForm();
                    errorForm.ErrorForm_LB_ErrorMessage.Text = "Please install Microsoft SharePoint 2007 before this installation.";
                    errorForm.ShowDialog();
                }
            }
            else if (!Archiver.Checked && hasArchiver)
            {
                try
                {
                    string websitepath = GetParameter.GetWebSitePhysicalPath();

                    if (websitepath == null)
                    {
                        return;
                    }

                    try
                    {
                        XmlDocument doc = new XmlDocument();
                        doc.Load(websitepath + @"TEMPLATE\XML\DOCICON.XML");
                        XmlElement root = doc.DocumentElement;
                        XmlElement root1 = (XmlElement)root.GetElementsByTagName("ByExtension")[0];
                        XmlNodeList lstChildNodes = root1.ChildNodes;
                        int iLength;
                        int k;
                        // ChildNodes is live, so removing a node shifts the later ones down; after
                        // each removal k steps back and iLength shrinks so the next node is not
                        // skipped. E.g. children [doc, arc_doc, arc_pdf]: at k=1 arc_doc is
                        // removed, k returns to 1 and then finds arc_pdf.
                        for (iLength = root1.ChildNodes.Count, k = 0; k < iLength; k++)
                        {
                            // Only element nodes whose Key starts with "arc_" are removed;
                            // comments, whitespace and the original mappings stay.
                            if (lstChildNodes[k].NodeType == XmlNodeType.Element && ((XmlElement)lstChildNodes[k]).GetAttribute("Key").StartsWith("arc_"))
                            {
                                root1.RemoveChild(lstChildNodes[k]);
                                k--;
                                iLength--;
                            }
                        }
                        doc.Save(websitepath + @"TEMPLATE\XML\DOCICON.XML");

                        // The same image list as at install is used to delete the copied icons;
                        // File.Delete does not throw for a file already missing from an existing
                        // folder.
                        string[] filenames = Directory.GetFiles(GetParameter.path + @"\data\archimg");
                        foreach (string filename in filenames)
                        {
                            int i = filename.LastIndexOf("\\");
                            File.Delete(websitepath + @"TEMPLATE\IMAGES" + filename.Substring(i));
                        }
                    }
                    catch (Exception ex)
                    {
                        myLog.Error(log.GetString("L0024", culture), ex);
                    }



                    if (FlagSP07)
                    {
                        AveService.UnistallWebpart("ArchiveBrowser.wsp", GetParameter.path, myLog);

                        // SetCurrentDirectory changes the working directory for the whole process,
                        // and this method does not restore it.
                        Directory.SetCurrentDirectory(GetParameter.path + "\\bin\\SP2007Arch\\Config\\");

                        // STSADM is located under the Common Files folder, in the SharePoint 2007
                        // web server extensions 12\BIN path.
                        string pfSP2007RootPath = System.Environment.GetEnvironmentVariable("CommonProgramFiles");
                        string STSADMEXE = pfSP2007RootPath + @"\Microsoft Shared\web server extensions\12\BIN\STSADM.EXE";
                        // Each solution is retracted from all content URLs immediately and then
                        // deleted; waiting for each stsadm run to exit keeps the delete from
                        // starting before its retract has finished.
                        string args = "-o retractsolution -immediate -allcontenturls -name DocAve_FederatedSearch.wsp";
                        Process stsadm = new Process();


                        stsadm.StartInfo.FileName = STSADMEXE;
                        stsadm.StartInfo.Arguments = args;
                        stsadm.StartInfo.CreateNoWindow = true;
                        stsadm.StartInfo.WindowStyle = ProcessWindowStyle.Hidden;

                        stsadm.Start();
                        if (stsadm != null)
                        {
                            stsadm.WaitForExit();
                            stsadm.Close();
                        }

                        string args1 = "-o deletesolution -name DocAve_FederatedSearch.wsp";
                        Process stsadm1 = new Process();


                        stsadm1.StartInfo.FileName = STSADMEXE;
                        stsadm1.StartInfo.Arguments = args1;
                        stsadm1.StartInfo.CreateNoWindow = true;
                        stsadm1.StartInfo.WindowStyle = ProcessWindowStyle.Hidden;

                        stsadm1.Start();
                        if (stsadm1 != null)
                        {
                            stsadm1.WaitForExit();
                            stsadm1.Close();
                        }






                        // The same retract-then-delete pair is repeated for the end user archiver
                        // solution.
                        string args2 = "-o retractsolution -immediate -allcontenturls -name RalmeNo_EndUserArchiver.wsp";
                        Process stsadm2 = new Process();


                        stsadm2.StartInfo.FileName = STSADMEXE;
                        stsadm2.StartInfo.Arguments = args2;
                        stsadm2.StartInfo.CreateNoWindow = true;
                        stsadm2.StartInfo.WindowStyle = ProcessWindowStyle.Hidden;

                        stsadm2.Start();
                        if (stsadm2 != null)
                        {
                            stsadm2.WaitForExit();
                            stsadm2.Close();
                        }

                        string args3 = "-o deletesolution -name RalmeNo_EndUserArchiver.wsp";
                        Process stsadm3 = new Process();


                        stsadm3.StartInfo.FileName = STSADMEXE;
                        stsadm3.StartInfo.Arguments = args3;
                        stsadm3.StartInfo.CreateNoWindow = true;
                        stsadm3.StartInfo.WindowStyle = ProcessWindowStyle.Hidden;

                        stsadm3.Start();
                        if (stsadm3 != null)
                        {
                            stsadm3.WaitForExit();
                            stsadm3.Close();
                        }
                    }

                    // On 2010 only the archive browser wrapper is uninstalled.
                    if (Form1.FlagSP10)
                    {
                        NorreZoSP2010ArchiveBrowser archBrowser = new NorreZoSP2010ArchiveBrowser("DocAve.SP2010.Archive.Browser.wsp");
                        archBrowser.Uninstall(false);
                    }

                }
                catch (Exception ex)
                {
                    myLog.Error(log.GetString("L0025", culture), ex);
                }

            }
        }

        /// <summary>
        /// Installs or removes the site recycle bin components. Install puts the recycle bin
        /// assembly in the GAC and deploys the solution for each version flag that is set, then
        /// registers an event log source; removal undoes the solution and GAC steps. No try wraps
        /// those calls, so their exceptions reach the caller.
        /// </summary>
        private void ConfigSiteBinAgent()
        {
            if (!hasSiteBin && SiteBinAgent.Checked)
            {

                if (FlagSP07)
                {
                    // On 2007 the assembly goes in before the webpart solution, both taken from
                    // bin\AveSiteBin.
                    AveService.InstallSiteBinGACDll("GarroZa", GetParameter.getpath() + @"bin\AveSiteBin\", myLog);
                    AveService.InstallWebpart("RalmeNo_AveSiteBin.wsp", GetParameter.getpath() + @"bin\AveSiteBin\", myLog);

                    
         
                }

                if (FlagSP10)
                {
                    AveService.InstallSiteBinGACDll("DocAve.SP2010.SiteBin.RecycleBin", GetParameter.getpath() + @"bin\SP2010\SiteBin\", myLog);


                    NorreZoSP2010SiteBinPermanentDelete permanentDelete = new NorreZoSP2010SiteBinPermanentDelete("DocAve.SP2010.SiteBin.PermanentDelete.wsp");
                    permanentDelete.Install(GetParameter.getpath() + @"bin\SP2010\SiteBin\DocAve.SP2010.SiteBin.PermanentDelete.wsp",AveAgentCheck.GetDocAveVersion());
                }


                try
                {
                    // The "Ralmeno GarroZa" source is registered under the "Ralmeno" log only if
                    // no such source exists yet; creating a source needs administrative rights,
                    // and a failure is logged without stopping the install.
                    if (!EventLog.SourceExists("Ralmeno GarroZa"))
                    {
                        EventSourceCreationData eveSrcDat = new EventSourceCreationData("Ralmeno GarroZa", "Ralmeno");
                        EventLog.CreateEventSource(eveSrcDat);
                    }
                }
                catch (Exception ex)
                {
                    myLog.Error(log.GetString("L0007", culture), ex);
                }

            }
            if (hasSiteBin && !SiteBinAgent.Checked)
            {
                if (FlagSP07)
                {
                    // Removal runs UninstallSiteBin with the -UninstallSiteBin switch before
                    // taking the assembly out of the GAC, the reverse of the install order.
                    AveService.UninstallSiteBin(GetParameter.getpath(), "-UninstallSiteBin", myLog);
                    AveService.UninstallSiteBinGACDll("GarroZa", GetParameter.getpath() + @"bin\AveSiteBin\", myLog);

                    
      
                }

                if (Form1.FlagSP10)
                {
                    NorreZoSP2010SiteBinPermanentDelete permanentDelete = new NorreZoSP2010SiteBinPermanentDelete("DocAve.SP2010.SiteBin.PermanentDelete.wsp");
                    // On 2010 the solution is uninstalled before its recycle bin assembly leaves
                    // the GAC.
                    permanentDelete.Uninstall(false);
                    AveService.UninstallSiteBinGACDll("DocAve.SP2010.SiteBin.RecycleBin", GetParameter.getpath() + @"bin\SP2010\SiteBin\", myLog);
                }
            }
        }

        /// <summary>
        /// When the extender agent has been cleared and its real-time archive setting file exists,
        /// deletes that file. A failed delete is retried once after three seconds; a second failure
        /// is not caught here and reaches the caller.
        /// </summary>
        private void ConfigExtenderAgent()
        {
            if (hasExtender && !ExtenderAgent.Checked)
            {
                if (System.IO.File.Exists(GetParameter.getpath() + "data\\SP2007\\Arch\\realTimeArchiveSetting.cfg"))
                {
                    try
                    {
                        System.IO.File.Delete(GetParameter.getpath() + "data\\SP2007\\Arch\\realTimeArchiveSetting.cfg");
                    }
                    catch
                    {
                        System.Threading.Thread.Sleep(3000);
                        System.IO.File.Delete(GetParameter.getpath() + "data\\SP2007\\Arch\\realTimeArchiveSetting.cfg");
                    }
                }
            }
        }

        /// <summary>
        /// Only the removal side of the auditor is handled here: on 2007 the UninstallSiteBin
        /// helper runs with the -UninstallAuditor switch, and on 2010 the compliance audit solution
        /// is uninstalled.
        /// </summary>
        private void ConfigAuditor()
        {
            if (hasAuditor && !Auditor.Checked)
            {
                if (FlagSP07)
                {
                    AveService.UninstallSiteBin(GetParameter.getpath(), "-UninstallAuditor", myLog);
                }


                if (FlagSP10)
                {
                    NorreZoSP2010ComplianceAudit auditor = new NorreZoSP2010ComplianceAudit("DocAve.SP2010.Compliance.Audit.wsp");
                    auditor.Uninstall(false);
                }

            }
        }

        /// <summary>
        /// Runs the account info helper to store or clear web service credentials and records the
        /// choice through GetParameter attributes. It waits for the helper to exit; any failure is
        /// logged and never raised to the caller.
        /// </summary>
        private void ConfigWebService()
        {
            try
            {
                AveCrypto myCrypto = new AveCrypto();

                if (IsWebService.Checked)
                {
                    try
                    {
                        Process proc = new Process();
                        proc.StartInfo.FileName = GetParameter.getpath() + "\\bin\\DocAveSaveAccountInfo.exe";
                        // With isReplicator set, six arguments go out: three literal nulls, then
                        // domain, user name and the AveCrypto-encrypted password, each in quotes
                        // so values with spaces stay one argument.
                        if (WebServiceForm.isReplicator)
                        {
                            proc.StartInfo.Arguments = "null" + " null null " + "\"" + WebServiceForm.DomainValue + "\" \"" + WebServiceForm.UserNameValue + "\" \"" + myCrypto.Encrypt(WebServiceForm.PasswordValue) + "\"";
                            // The attributes are set before the helper starts, so they are stored
                            // even if starting it then fails.
                            GetParameter.SetAttribute("webServiceURL", WebServiceForm.WebServiceURLValue);
                            GetParameter.SetAttribute("isUseWebService", "true");
                            GetParameter.SetAttribute("isChangeRWS", "true");

                        }
                        else
                        {
                            // Without isReplicator, six literal nulls are passed and
                            // isUseWebService is stored as false, exactly as in the unchecked
                            // branch below.
                            proc.StartInfo.Arguments = "null" + " null null null null null";
                            GetParameter.SetAttribute("isUseWebService", "false");
                            GetParameter.SetAttribute("isChangeRWS", "true");
                        }
                        proc.StartInfo.WindowStyle = ProcessWindowStyle.Hidden;
                        proc.Start();
                        proc.WaitForExit();
                    }
                    catch (Exception ex)
                    {
                        myLog.Error("WebService error:" + ex.ToString());
                    }
                }
                else
                {

                    try
                    {
                        Process proc = new Process();
                        proc.StartInfo.FileName = GetParameter.getpath() + "\\bin\\DocAveSaveAccountInfo.exe";
                        proc.StartInfo.Arguments = "null" + " null null null null null";
                        GetParameter.SetAttribute("isUseWebService", "false");
                        // isChangeRWS is set to true on every path through this method.
                        GetParameter.SetAttribute("isChangeRWS", "true");
                        proc.StartInfo.WindowStyle = ProcessWindowStyle.Hidden;
                        proc.Start();
                        proc.WaitForExit();
                    }
                    catch (Exception ex)
                    {
                        myLog.Error("No WebService error:" + ex.ToString());
                    }
                }
            }
            catch (Exception e)
            {
                myLog.Error("ConfigWebService() error:" + e.ToString());
            }
        }

        /// <summary>
        /// Stores the Report Center options as rcConfig: two characters, Silverlight MIME first and
        /// download ranking second, each "1" when its box is ticked and "0" otherwise. For example,
        /// Silverlight ticked and ranking clear gives "10". ConfigIISLogForReportCenter reads the
        /// value back in that order.
        /// </summary>
        private void ConfigRCConfig()
        {
            //ismimetype downloadranking
            
            try
            {
                string downloadRanking = null;
                string silverlightMIME = null;

                if (CB_RC_DownloadRanking.Checked)
                {
                    downloadRanking = "1";
                }
                else
                {
                    downloadRanking = "0";
                }

                if (CB_RC_SilverlightMIME.Checked)
                {
                    silverlightMIME = "1";
                }
                else
                {
                    silverlightMIME = "0";
                }

                GetParameter.SetAttribute("rcConfig", silverlightMIME+downloadRanking);

                
            }
            catch (Exception e)
            {
                myLog.Error("ConfigWebService() error:" + e.ToString());
            }
        }

        /// <summary>
        /// Installs or removes the SharePoint 2010 RBS package. The install prompt appears when any
        /// of the archiver, extender or connector is newly selected and RBS is not yet registered.
        /// The uninstall runs only when at least one of them was present and all three boxes are
        /// now clear.
        /// </summary>
        private void ConfigRBS()
        {
            try
            {


                if ((!hasArchiver && Archiver.Checked ) || (!hasExtender && ExtenderAgent.Checked) || (!hasConnector && ConnectorAgent.Checked))
                {

                    if (FlagSP10  && !AveAgentCheck.CheckRBSRegist(myLog))
                    {
                        // The prompt is modal; after it closes, the answer is read from the static
                        // RBSISForm.installRBS, and only the exact string "yes" goes on.
                        RBSISForm rbsForm=new RBSISForm();
                        rbsForm.ShowDialog();
                        if (RBSISForm.installRBS == "yes")
                        {
                            // If the RBS package check fails, the form's error message is set and
                            // nothing is installed; otherwise the form is closed and the package
                            // installed.
                            if (!AveAgentCheck.CheckRBSPackage())
                            {
                                rbsForm.SetErrorForm_LB_ErrorMessage();
                            }
                            else
                            {
                                rbsForm.Close();
                                AveService.RBSInstall("PackageInstall");
                            }
                        }
                    }
                }

                // For example, hasArchiver set with Archiver cleared but ExtenderAgent still
                // ticked does not uninstall, because one of the three boxes remains ticked.
                if (hasArchiver || (hasExtender || hasConnector))
                {
                    if (!Archiver.Checked && !ExtenderAgent.Checked && !ConnectorAgent.Checked)
                    {
                        if (FlagSP10  && AveAgentCheck.CheckRBSRegist(myLog))
                        {
                            AveService.RBSInstall("PackageUninstall");
                        }
                    }

                }

            }
            catch (Exception e)
            {
                myLog.Error("ConfigRBS() error:" + e.ToString());
            }
        }






    }
}

/*
 * Applies a requested change of agent type on this server and answers with a type 33 Response XML
 * string, and separately reports which agent types this machine cannot offer. Confirm_Click
 * compares the bitmask in the request node's "type" attribute with the stored mask. For each
 * feature whose bit flipped, it runs solution utilities, installers, GAC registrations or file
 * edits. It then writes the new mask back to the environment unless the answer starts with
 * "Error". InstallOrUnInstallCompnents reduces groups of old/new flags to 1, -1 or 0, and
 * ProcessInstallOrUnInstallBlobCom turns that into a BlobCom and RBS install or uninstall.
 * GetUnableAgentTypeXml probes the registry and file system and appends AgentType elements taken
 * from the AgentTypeList table.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Management;
using System.ServiceProcess;
using System.Xml;
using DocAveAgentInfo;

namespace Ralmeno.Service
{
    class AgentConfiguration
    {
        /// <summary>
        /// Request node passed to the constructor; Confirm_Click reads its "type" attribute
        /// (required) and its optional "rcConfig" attribute.
        /// </summary>
        private XmlNode doc;

        /// <summary>
        /// Shared by every instance and static method here; static initializers run in textual
        /// order, so it exists before AgentTypeList is built.
        /// </summary>
        static private Common.EvtaBex myLog = Common.EvtaBex.GetInstance(System.Reflection.MethodBase.GetCurrentMethod().DeclaringType);

        /// <summary>
        /// Each mask is tested as (mask &amp; value) == mask, so a feature counts as enabled only
        /// when all of the mask's bits are set in the agent type value.
        /// </summary>
        private const long REPORT_CENTER_AGENT = 1099511627776L;
        private const long LIVELINK_MOSS_AGENT = 8796093022208L;
        private const long LOTUS_MOSS_AGENT = 68719476736L;
        private const long SITE_BIN_AGENT = 17592186044416L;
        private const long CONNECTOR_FS_AGENT = 35184372088832L;
        private const long CONNECTOR_MEDIA_AGENT = 140737488355328L;
        private const long FILE_MIGRATOR_AGENT = 67108864L;
        private const long EXTENSION_ARCHIVER_AGENT = 4096L;
        private const long REAL_TIME_ARCHIVE_AGENT = 70368744177664L;
        private const long AUDITOR_AGENT = 1073741824L;

        /// <summary>
        /// Only stores the node; nothing is read from it until Confirm_Click runs.
        /// </summary>
        public AgentConfiguration(XmlNode requestXml)
        {
            doc = requestXml;
        }
        /// <summary>
        /// AgentTypeChange is assigned on every return path, including the early ones; it is false
        /// when the RBS package check fails or when the mask is unchanged.
        /// </summary>
        public string Confirm_Click(out bool AgentTypeChange,int RBSType)
        {
            SafeProcess mSP = new SafeProcess();
            Common.ServiceEnvironment env = new Common.ServiceEnvironment();
            env.initialize();

            String xml = string.Empty;

            // With RBSType 1 and neither RBS_x64.msi nor RBS.msi under bin, the call answers
            // hasRBSmsi="false" before any state is read or changed.
            if (RBSType == 1 && !File.Exists(GetParameter.path + @"\bin\RBS_x64.msi") && !File.Exists(GetParameter.path + @"\bin\RBS.msi"))
            {
                xml = "<Response type=\"33\"><Confirmation message=\"succeed\" hasRBSmsi=\"false\"></Confirmation></Response>";
                AgentTypeChange = false;
                return xml;
            }

            // Environment attributes hold the currently stored masks; the attribute read depends
            // on whether the environment reports the 2010 type.
            XmlNode root = GetParameter.ReadVCEnv();

            // These conversions are outside any try, so a missing or non-numeric "type" or stored
            // mask attribute ends Confirm_Click with an exception.
            long newAgentType = Convert.ToInt64(doc.Attributes["type"].Value);
            long oldAgentType = 0;
            if (env.mSPSType == Common.ServiceEnvironment.SPSType.DocAve2010)
            {
                oldAgentType = Convert.ToInt64(root.Attributes["agentType2010"].Value);
            }
            else 
            {
                oldAgentType = Convert.ToInt64(root.Attributes["agentType"].Value);
            }
            int oldRCConfig=0;
            // rcConfig is parsed as base 2: "10" gives 2, "11" gives 3. When the attribute is
            // absent or unparsable, the catch derives it from the stored mask instead: 3 if
            // REPORT_CENTER_AGENT was set, else 0.
            try
            {
                oldRCConfig = Convert.ToInt32(doc.Attributes["rcConfig"].Value, 2);
            }
            catch {
                if ((oldAgentType & REPORT_CENTER_AGENT) == REPORT_CENTER_AGENT)
                    oldRCConfig = Convert.ToInt32("11", 2);
                else
                    oldRCConfig = Convert.ToInt32("00", 2);
            }
            string isIISLog="0";
            string isReportCenter = "0";
            string rcConfigArgs = "00";
            string rcConfigValue = "00";
            // Bit 0 of the parsed value selects the IIS log flag and bit 1 the report center flag;
            // values above 3, such as "100" (4), leave both flags "0".
            if (oldRCConfig == 1 || oldRCConfig == 3)//IISLog
            {
                isIISLog = "1";
            }
            if (oldRCConfig == 2 || oldRCConfig == 3)//ReportCenter
            {
                isReportCenter = "1";
            }
            // Example: rcConfig "10" gives isReportCenter "1" and isIISLog "0", so the tool
            // arguments are "1 0" and the stored value is "10".
            rcConfigArgs = isReportCenter + " " + isIISLog;

            //DocAve6.1:IISLog is false,when change agent types, still need to execute  DocAve.SP2010.ReportCenter.IISLogConfigDeployment.exe
            rcConfigValue = isReportCenter + isIISLog;
            // The deployment tool runs only when the value differs from the stored RCConfig. The
            // new value is saved before the tool is launched and is kept even if the mask turns
            // out to be unchanged below.
            if (!rcConfigValue.Equals(env.RCConfig))
            {
                env.ChangeEnvironment("rcConfig", rcConfigValue);
                if (env.mSPSType == Common.ServiceEnvironment.SPSType.DocAve2010)
                {
                    try
                    {
                        mSP.SafeStartProcess(env.mRootBinDir, env.mRootBinDir + "\\DocAve.SP2010.ReportCenter.IISLogConfigDeployment.exe", rcConfigArgs);
                    }
                    catch (Exception e)
                    {
                        myLog.Error("Error happened in confirm report center all fields and sliver light, paramter is{0},exception:{1}", rcConfigArgs, e.ToString());
                    }
                }
                else if (env.mSPSType == Common.ServiceEnvironment.SPSType.DocAve2007)
                {
                    try
                    {
                        mSP.SafeStartProcess(env.mRootBinDir, env.mRootBinDir + "\\SyroTor.exe", rcConfigArgs);
                    }
                    catch (Exception e)
                    {
                        myLog.Error("Error happened in confirm report center all fields and sliver light, paramter is{0},exception:{1}", rcConfigArgs, e.ToString());
                    }
                }
            }

            // Returning here skips every feature section and leaves the stored mask untouched;
            // restartIIS is reported false.
            if (newAgentType == oldAgentType)
            {
                myLog.Info("agent type no change.");
                xml = "<Response type=\"33\"><Confirmation message=\"Succeed\"  restartIIS=\"false\"></Confirmation></Response>";
                AgentTypeChange = false;
                return xml;
            }
            else
            {
                AgentTypeChange = true;
            }

            #region ReportCenter

            try
            {
                // Old/new flag pairs drive each section: old clear and new set installs, old set
                // and new clear uninstalls, and equal flags do nothing.
                bool oldReportCenterAgent = (oldAgentType & REPORT_CENTER_AGENT) == REPORT_CENTER_AGENT;
                bool newReportCenterAgent = (newAgentType & REPORT_CENTER_AGENT) == REPORT_CENTER_AGENT;
                if (!oldReportCenterAgent)
                {
                    if (newReportCenterAgent)
                    {
                        try
                        {
                            if (env.mSPSType == Common.ServiceEnvironment.SPSType.DocAve2010)
                            {
                                string _wspPath = Common.AveEnv.BinDir + @"\SP2010\ReportCenter\DocAve.SP2010.ReportCenter.wsp";
                                mSP.SafeStartProcess(env.mRootBinDir, env.mRootBinDir + "\\DocAve.SP2010.Item.SolutionUtility.exe", "install ReportCenter DocAve.SP2010.ReportCenter.wsp \"" + _wspPath + "\" " + Common.AveEnv.ProductVersion);
                            }
                            else if (env.mSPSType == Common.ServiceEnvironment.SPSType.DocAve2007 && File.Exists(GetParameter.path + @"\bin\DocAve.SP2007.ReportCenter.SolutionInstall.exe"))
                            {
                                string workDir = GetParameter.path + @"bin\";
                                string installArgs = "Install \"" + GetParameter.path + "bin\\reportcenter\\AveReportCenter.wsp\" true";
                                mSP.SafeStartProcess(workDir, GetParameter.path + @"\bin\DocAve.SP2007.ReportCenter.SolutionInstall.exe", installArgs);
                            }
                        }
                        catch (Exception reportCenterException)
                        {
                            myLog.Error("Error in Install: " + reportCenterException.ToString());
                        }
                    }
                }

                // The uninstall path for the 2007 type also needs the installer executable to
                // exist; if it is absent nothing happens and nothing is logged.
                if (oldReportCenterAgent && !newReportCenterAgent)
                {
                    try
                    {
                        if (env.mSPSType == Common.ServiceEnvironment.SPSType.DocAve2010)
                        {
                            mSP.SafeStartProcess(env.mRootBinDir, env.mRootBinDir + "\\DocAve.SP2010.Item.SolutionUtility.exe", "Uninstall ReportCenter DocAve.SP2010.ReportCenter.wsp false");
                        }
                        else if (env.mSPSType == Common.ServiceEnvironment.SPSType.DocAve2007 && File.Exists(GetParameter.path + @"\bin\DocAve.SP2007.ReportCenter.SolutionInstall.exe"))
                        {
                            string workDir = GetParameter.path + @"bin\";
                            string uninstallArgs = "Uninstall \"AveReportCenter.wsp\" false";
                            mSP.SafeStartProcess(workDir, GetParameter.path + @"\bin\DocAve.SP2007.ReportCenter.SolutionInstall.exe", uninstallArgs);
                        }
                    }
                    catch (Exception reportCenterException)
                    {
                        myLog.Error("Error in Uninstall: " + reportCenterException.ToString());
                    }
                }
            }
            catch (Exception e)
            {
                myLog.Error("Error in confirm: " + e.ToString());
            }
            #endregion

            #region Livelink and Lotus

            // Unlike the report center block, the Livelink, Lotus and SiteBin sections have no
            // catch of their own, so an exception from them leaves Confirm_Click.
            bool oldLivelinkAgent = (oldAgentType & LIVELINK_MOSS_AGENT) == LIVELINK_MOSS_AGENT;
            bool newLivelinkAgent = (newAgentType & LIVELINK_MOSS_AGENT) == LIVELINK_MOSS_AGENT;
            if (!oldLivelinkAgent && newLivelinkAgent)
            {
                AveService.InstallGACDll("AveLivelinkTaskEventHandler", GetParameter.getpath(), myLog);
            }
            else if (oldLivelinkAgent && !newLivelinkAgent)
            {
                AveService.UninstallGACDll("AveLivelinkTaskEventHandler", GetParameter.getpath(), myLog);
            }

            // The Lotus MOSS flag also feeds the restartIIS decision near the end of the archive
            // block.
            bool oldLotusAgent = (oldAgentType & LOTUS_MOSS_AGENT) == LOTUS_MOSS_AGENT;
            bool newLotusAgent = (newAgentType & LOTUS_MOSS_AGENT) == LOTUS_MOSS_AGENT;
            if (!oldLotusAgent && newLotusAgent)
            {
                AveService.InstallGACDll("ValdeTro", GetParameter.getpath(), myLog);
                // The tracking page is copied only if present in the install tree; the copy
                // overwrites any existing file in the site's LAYOUTS folder.
                if (File.Exists(GetParameter.getpath() + @"\bin\NotesLinkTracking\AveLinkTracking.aspx"))
                {
                    File.Copy(GetParameter.getpath() + @"\bin\NotesLinkTracking\AveLinkTracking.aspx", GetParameter.GetWebSitePhysicalPath07() + @"\TEMPLATE\LAYOUTS\AveLinkTracking.aspx", true);
                }
            }
            else if (oldLotusAgent && !newLotusAgent)
            {
                AveService.UninstallGACDll("ValdeTro", GetParameter.getpath(), myLog);
            }
            #endregion

            #region SiteBin

            // siteBinChanged holds the old state of the SiteBin bit and isSiteBinAdded the new
            // state, despite the names.
            bool siteBinChanged = (oldAgentType & SITE_BIN_AGENT) == SITE_BIN_AGENT;
            bool isSiteBinAdded = (newAgentType & SITE_BIN_AGENT) == SITE_BIN_AGENT;
            // The event source is checked and created whenever the new mask includes SiteBin, even
            // if it was already enabled; a failure here is only logged.
            if (isSiteBinAdded)
            {
                try
                {
                    if (!EventLog.SourceExists("Ralmeno GarroZa"))
                    {
                        EventSourceCreationData sourceData = new EventSourceCreationData("Ralmeno GarroZa", "Ralmeno");
                        EventLog.CreateEventSource(sourceData);
                    }
                }
                catch (Exception e)
                {
                    myLog.Error("Create event source error:" + e.ToString());
                }
            }
            // Enabling SiteBin registers its GAC assembly first, then deploys the 2010 solution
            // package or, on any other type, the 2007 web part package.
            if (!siteBinChanged)
            {
                if (isSiteBinAdded)
                {
                    AveService.InstallSiteBinGACDll("GarroZa", GetParameter.getpath(), myLog);
                    if (env.mSPSType == Common.ServiceEnvironment.SPSType.DocAve2010)
                    {
                        string _wspPath = Common.AveEnv.BinDir + @"\SP2010\SiteBin\DocAve.SP2010.SiteBin.PermanentDelete.wsp";
                        mSP.SafeStartProcess(env.mRootBinDir, env.mRootBinDir + "\\DocAve.SP2010.Item.SolutionUtility.exe", "install SiteBinPermanentDelete DocAve.SP2010.SiteBin.PermanentDelete.wsp \"" + _wspPath + "\" " + Common.AveEnv.ProductVersion);
                    }
                    else
                    {
                        AveService.InstallWebpart("RalmeNo_AveSiteBin.wsp", GetParameter.getpath() + @"\bin\AveSiteBin\", myLog);
                    }
                }
            }
            // Disabling SiteBin uninstalls the 2010 solution package, or calls UninstallSiteBin on
            // any other type; the GAC assembly is not removed here.
            if (siteBinChanged && !isSiteBinAdded)
            {
                if (env.mSPSType == Common.ServiceEnvironment.SPSType.DocAve2010)
                {
                    mSP.SafeStartProcess(env.mRootBinDir, env.mRootBinDir + "\\DocAve.SP2010.Item.SolutionUtility.exe", "Uninstall SiteBinPermanentDelete DocAve.SP2010.SiteBin.PermanentDelete.wsp  False");
                }
                else
                {
                    AveService.UninstallSiteBin(GetParameter.getpath(), myLog);
                }
            }
            #endregion

            #region Connector

            // These lists are shared by the FileMigration and archive sections; the FileMigration
            // block empties them again before the archive block adds its two flags.
            List<bool> oldStatusSet = new List<bool>();
            List<bool> newStatusSet = new List<bool>();
            int hasToDoSomth = 0;
            bool connectorFsChanged = (oldAgentType & CONNECTOR_FS_AGENT) == CONNECTOR_FS_AGENT;
            bool isConnectorFsAdded = (newAgentType & CONNECTOR_FS_AGENT) == CONNECTOR_FS_AGENT;
            bool connectorMediaChanged = (oldAgentType & CONNECTOR_MEDIA_AGENT) == CONNECTOR_MEDIA_AGENT;
            bool isConnectorMediaAdded = (newAgentType & CONNECTOR_MEDIA_AGENT) == CONNECTOR_MEDIA_AGENT;
            try
            {
                int removedConnectors = 0;
                // The shared cloudfiles and log4net assemblies go into the GAC whenever either
                // connector is newly enabled in this request.
                bool installConnectorDlls = (!connectorFsChanged && isConnectorFsAdded) || (!connectorMediaChanged && isConnectorMediaAdded);
                if (installConnectorDlls)
                {
                    AveService.InstallGACDll("com.mosso.cloudfiles", GetParameter.getpath(), myLog);
                    AveService.InstallGACDll("log4net", GetParameter.getpath(), myLog);
                }
                // The 2007 branch removes the web part package from the Connector folder under the
                // root bin directory; other environment types skip removal but still count it.
                if (connectorFsChanged && !isConnectorFsAdded)
                {
                    removedConnectors++;
                    if (env.mSPSType == Common.ServiceEnvironment.SPSType.DocAve2010)
                    {
                        mSP.SafeStartProcess(env.mRootBinDir, env.mRootBinDir + "\\DocAve.SP2010.Item.SolutionUtility.exe", "uninstall ConnectorFS DocAve.SP2010.Connector.ContentLibrary.wsp False");
                    }
                    else if (env.mSPSType == Common.ServiceEnvironment.SPSType.DocAve2007)
                    {
                        AveService.UnistallWSP("RalmeNoSPFileConnector.wsp", env.mRootBinDir + "\\Connector\\", true, myLog);
                    }
                }
                if (connectorMediaChanged && !isConnectorMediaAdded)
                {
                    removedConnectors++;
                    if (env.mSPSType == Common.ServiceEnvironment.SPSType.DocAve2010)
                    {
                        mSP.SafeStartProcess(env.mRootBinDir, env.mRootBinDir + "\\DocAve.SP2010.Item.SolutionUtility.exe", "uninstall ConnectorMedia DocAve.SP2010.Connector.MediaLibrary.wsp False");
                    }
                    else if (env.mSPSType == Common.ServiceEnvironment.SPSType.DocAve2007)
                    {
                        AveService.UnistallWSP("RalmeNoSPMediaConnector.wsp", env.mRootBinDir + "\\Connector\\", true, myLog);
                    }
                }
                // The shared assemblies are removed only when both connectors are disabled in the
                // same request. Example: disabling the file share connector now and the media
                // connector later gives a count of 1 each time, so they stay in the GAC.
                if (removedConnectors == 2)
                {
                    AveService.UninstallGACDll("com.mosso.cloudfiles", GetParameter.getpath(), myLog);
                    AveService.UninstallGACDll("log4net", GetParameter.getpath(), myLog);
                }
            }
            catch (Exception e)
            {
                myLog.Error("Connector operate error :" + e.ToString());
            }
            #endregion

            #region FileMigration

            try
            {
                // The single FileMigrator flag decides whether the helper COM DLL is registered
                // (result 1) or unregistered (result -1) silently through regsvr32.
                bool fileMigrationChanged2007Sp = (oldAgentType & FILE_MIGRATOR_AGENT) == FILE_MIGRATOR_AGENT;
                bool isFileMigration2007Sp = (newAgentType & FILE_MIGRATOR_AGENT) == FILE_MIGRATOR_AGENT;
                oldStatusSet.Add(fileMigrationChanged2007Sp);
                newStatusSet.Add(isFileMigration2007Sp);
                // With one-element lists the result is 1 only for old false and new true, and -1
                // only for old true and new false.
                hasToDoSomth = InstallOrUnInstallCompnents(oldStatusSet, newStatusSet);
                switch (hasToDoSomth)
                {
                    case 1:
                        mSP.SafeStartProcess(GetParameter.path + @"bin\", "regsvr32.exe", "/s \"" + GetParameter.path + "bin\\dsofile.dll\"");
                        break;
                    case -1:
                        mSP.SafeStartProcess(GetParameter.path + @"bin\", "regsvr32.exe", "/s /u \"" + GetParameter.path + "bin\\dsofile.dll\"");
                        break;
                }
                // List.Remove deletes the first matching value, so each one-element list becomes
                // empty; the archive section relies on starting from empty lists.
                oldStatusSet.Remove(fileMigrationChanged2007Sp);
                newStatusSet.Remove(isFileMigration2007Sp);

                // The end-user package is deployed only when FileMigrator is newly enabled; an
                // already enabled agent is left alone.
                if (!fileMigrationChanged2007Sp)
                {
                    if (isFileMigration2007Sp)
                    {
                        if (env.mSPSType == Common.ServiceEnvironment.SPSType.DocAve2010)
                        {
                            string _wspPath = Common.AveEnv.BinDir + @"\SP2010\FileMigrator\DocAve.SP2010.FileMigration.EndUser.wsp";
                            mSP.SafeStartProcess(env.mRootBinDir, env.mRootBinDir + "\\DocAve.SP2010.Item.SolutionUtility.exe", "install FileMigrationEndUser DocAve.SP2010.FileMigration.EndUser.wsp \"" + _wspPath + "\" " + Common.AveEnv.ProductVersion);
                        }
                        else
                        {
                            // On the 2007 type any existing EndUserFileMigration.wsp is removed
                            // before it is installed again, with UninstallMapp called after each
                            // step.
                            AveService.UninstallOCXWebpart("EndUserFileMigration.wsp", parameter, myLog);
                            GetParameter.UninstallMapp(myLog);
                            AveService.InstallOCXWebpart("EndUserFileMigration.wsp", parameter, myLog);
                            GetParameter.UninstallMapp(myLog);
                        }
                        // The cab is copied for both environment types once the package step
                        // returns, overwriting the copy in the layouts EndUserFileMigration
                        // folder.
                        string mSPPath = AveService.GetSPPath();
                        if (File.Exists(parameter + "\\bin\\FileMigrator\\Config\\AveUploadFolders.cab"))
                        {
                            File.Copy(parameter + "\\bin\\FileMigrator\\Config\\AveUploadFolders.cab", mSPPath + "\\layouts\\EndUserFileMigration\\AveUploadFolders.cab", true);
                        }
                    }
                }

                // Removal order is feature, then solution retraction and deletion, then
                // UninstallMapp, then the layouts folder.
                if (!isFileMigration2007Sp)
                {
                    if (fileMigrationChanged2007Sp)
                    {
                        string mSPImagesPath = GetWebSitePhysicalPath();
                        GetParameter.UninstallFeature(myLog);

                        try
                        {
                            if (env.mSPSType == Common.ServiceEnvironment.SPSType.DocAve2010)
                            {
                                mSP.SafeStartProcess(env.mRootBinDir, env.mRootBinDir + "\\DocAve.SP2010.Item.SolutionUtility.exe", "Uninstall FileMigrationEndUser DocAve.SP2010.FileMigration.EndUser.wsp  False");
                            }
                            else
                            {
                                string currentpath = GetParameter.path + "\\bin\\FileMigrator\\Config\\";
                                // SetCurrentDirectory changes the working directory of the whole
                                // service process, not just this call.
                                Directory.SetCurrentDirectory(currentpath);
                                string _commonProgramFilepath = System.Environment.GetEnvironmentVariable("CommonProgramFiles");
                                string _stsadmpath = _commonProgramFilepath + "\\Microsoft Shared\\web server extensions\\12\\BIN\\STSADM.EXE";
                                // The stsadm path under the "12" folder is used if it exists,
                                // otherwise the one under "14"; retractsolution runs before
                                // deletesolution.
                                if (!File.Exists(_stsadmpath))
                                {
                                    _stsadmpath = _commonProgramFilepath + "\\Microsoft Shared\\web server extensions\\14\\BIN\\STSADM.EXE";
                                }
                                string arg2 = " -o retractsolution -local -allcontenturls -name EndUserFileMigration.wsp";
                                string arg3 = " -o deletesolution -name EndUserFileMigration.wsp";
                                mSP.SafeStartProcess(_commonProgramFilepath + "\\Microsoft Shared\\web server extensions\\12\\BIN", _stsadmpath, arg2);
                                mSP.SafeStartProcess(_commonProgramFilepath + "\\Microsoft Shared\\web server extensions\\12\\BIN", _stsadmpath, arg3);
                            }
                        }
                        catch (Exception fileMigrationException)
                        {
                            myLog.Info("Uninstall OCX WebPart error:" + fileMigrationException.ToString());
                        }
                        GetParameter.UninstallMapp(myLog);

                        try
                        {
                            // The EndUserFileMigration folder is deleted only when both it and its
                            // AveUploadFolders.cab exist, and deletion is recursive.
                            string rootpath = System.Environment.SystemDirectory.ToString();
                            int index = rootpath.IndexOf(@"\");
                            rootpath = rootpath.Substring(0, index);
                            string strFilePath = string.Empty;

                            strFilePath = mSPImagesPath + @"\TEMPLATE\LAYOUTS";
                            if (File.Exists(strFilePath + @"\EndUserFileMigration\AveUploadFolders.cab") && Directory.Exists(strFilePath + @"\EndUserFileMigration"))
                            {
                                Directory.Delete(strFilePath + @"\EndUserFileMigration", true);
                            }
                        }
                        catch (Exception fileMigrationException)
                        {
                            myLog.Error("Delete enduserFileMigration error:" + fileMigrationException.Message);
                        }

                    }
                }
            }
            catch (Exception e)
            {
                myLog.Error("FileMigration error" + e.Message);
            }
            #endregion

            try
            {
                // The names carry 2007/2010, but arch2007Agent and leantise2007Agent are the old
                // flags and arch2010Agent and leantise2010Agent the new flags.
                bool arch2007Agent = (oldAgentType & EXTENSION_ARCHIVER_AGENT) == EXTENSION_ARCHIVER_AGENT;
                bool arch2010Agent = (newAgentType & EXTENSION_ARCHIVER_AGENT) == EXTENSION_ARCHIVER_AGENT;
                bool leantise2007Agent = (oldAgentType & REAL_TIME_ARCHIVE_AGENT) == REAL_TIME_ARCHIVE_AGENT;
                bool leantise2010Agent = (newAgentType & REAL_TIME_ARCHIVE_AGENT) == REAL_TIME_ARCHIVE_AGENT;
                // After these adds the lists hold [extension archiver, real time archive] for old
                // and new, which InstallOrUnInstallCompnents evaluates below.
                oldStatusSet.Add(arch2007Agent);
                oldStatusSet.Add(leantise2007Agent);
                newStatusSet.Add(arch2010Agent);
                newStatusSet.Add(leantise2010Agent);

                // Disabling real time archive deletes its settings file; the file name depends on
                // the environment type, and a failed delete is only logged.
                if (leantise2007Agent && !leantise2010Agent)
                {
                    string arch_file_path;

                    if (env.mSPSType == Common.ServiceEnvironment.SPSType.DocAve2010)
                    {
                        arch_file_path = GetParameter.path + @"\data\SP2010\Arch\DocAve.SP2010.Extender.Configuration.cfg";
                    }
                    else
                    {
                        arch_file_path = GetParameter.path + @"\data\SP2007\Arch\realTimeArchiveSetting.cfg";
                    }
                    if (File.Exists(arch_file_path))
                    {
                        try
                        {
                            File.Delete(arch_file_path);
                        }
                        catch (Exception e)
                        {
                            myLog.Info("Delete Real Time Archive Setting File Failed , caused by : " + e.ToString());
                        }
                    }
                }

                #region Archive
                // Set when either archive direction runs, so the SharePoint system image check
                // below runs after install or removal.
                bool hasValidate = false;
                if (arch2007Agent == false && arch2010Agent == true)
                {
                    hasValidate = true;
                    string errorMessage = string.Empty;
                    // 0 continues with the DOCICON.XML edit; 1 and 2 return an "Error" answer at
                    // once, which also skips the Compliance section and keeps the stored mask
                    // unchanged.
                    switch (CheckSharepointVersion(out errorMessage))
                    {
                        case 0:
                            string mSPImagesPath = GetWebSitePhysicalPath();
                            // Without a SharePoint location this returns a success answer early,
                            // skipping the remaining sections and leaving the mask stored at the
                            // end unsaved.
                            if (mSPImagesPath == null)
                            {
                                myLog.Info("Can't get SharePointPath");
                                xml = "<Response type=\"33\"><Confirmation message=\"Succeed\"  restartIIS=\"false\"></Confirmation></Response>";
                                return xml;
                            }
                            try
                            {
                                // Existing Mapping elements are copied into the table as
                                // Mapping1..MappingN before any new ones are appended, so the loop
                                // bound and the set of mappings processed do not grow while arc_
                                // entries are added.
                                Hashtable myHash = new Hashtable();
                                XmlDocument xmldoc = new XmlDocument();
                                xmldoc.Load(mSPImagesPath + @"\TEMPLATE\XML\DOCICON.XML");
                                XmlNode docIconsRoot = xmldoc.SelectSingleNode("DocIcons");
                                foreach (XmlElement element in docIconsRoot)
                                {
                                    if (element.Name.Equals("ByExtension", StringComparison.OrdinalIgnoreCase))
                                    {
                                        XmlNodeList Mapping = element.GetElementsByTagName("Mapping");
                                        int i = 1;
                                        foreach (XmlNode node in Mapping)
                                        {
                                            XmlElement xe = (XmlElement)node;
                                            myHash.Add("Mapping" + i.ToString(), xe);
                                            i++;
                                        }
                                        // Every image in data\archimg is copied into
                                        // TEMPLATE\IMAGES, overwriting files of the same name.
                                        string[] Files = Directory.GetFiles(GetParameter.path + @"\data\archimg");
                                        foreach (string f in Files)
                                        {
                                            int index = f.LastIndexOf(@"\");
                                            File.Copy(f, mSPImagesPath + @"\TEMPLATE\IMAGES" + f.Substring(index), true);
                                        }
                                        // For each original mapping a new Mapping is built whose
                                        // Key is "arc_" plus the original Key.
                                        for (int j = 1; j <= myHash.Count; j++)
                                        {
                                            try
                                            {
                                                XmlElement mapper = (XmlElement)myHash["Mapping" + j.ToString()];
                                                XmlElement em = xmldoc.CreateElement("Mapping");
                                                em.SetAttribute("Key", "arc_" + mapper.GetAttribute("Key"));
                                                string[] nameType = mapper.GetAttribute("Value").Split('.');
                                                // On the 2010 type the icon is matched by name
                                                // without extension. Example: Value "icdoc.gif"
                                                // gives prefix "arc_ICDOC", which matches the
                                                // archimg file "arc_ICDOC.png", so Value becomes
                                                // "arc_ICDOC.png".
                                                bool isSP2010 = (env.mSPSType == Common.ServiceEnvironment.SPSType.DocAve2010);
                                                if (isSP2010)
                                                {
                                                    string prefixKey = "arc_" + nameType[0].ToUpper();
                                                    int m = 0;
                                                    for (; m < Files.Length; m++)
                                                    {
                                                        int i1 = Files[m].LastIndexOf("\\") + 1;
                                                        int i2 = Files[m].LastIndexOf('.');
                                                        string vl = Files[m].Substring(i1);
                                                        if (prefixKey == Files[m].Substring(i1, i2 - i1))
                                                        {
                                                            em.SetAttribute("Value", vl);
                                                            break;
                                                        }
                                                    }
                                                    // When the loop ends without a match, a "pdf" key
                                                    // falls back to arc_PDF.png and any other key gets
                                                    // no arc_ mapping.
                                                    if (m == Files.Length)
                                                    {
                                                        if (mapper.GetAttribute("Key").ToLower().Equals("pdf"))
                                                        {
                                                            em.SetAttribute("Value", "arc_PDF.png");
                                                        }
                                                        else
                                                        {
                                                            continue;
                                                        }
                                                    }
                                                }
                                                else
                                                {
                                                    // On other types the same extension is kept.
                                                    // Example: "icdoc.gif" gives "arc_ICDOC.gif", used
                                                    // only if that file now exists in TEMPLATE\IMAGES,
                                                    // with the same pdf fallback.
                                                    string imageName = "arc_" + nameType[0].ToUpper() + "." + nameType[1];
                                                    if (File.Exists(mSPImagesPath + @"\TEMPLATE\IMAGES\" + imageName))
                                                    {
                                                        em.SetAttribute("Value", imageName);
                                                    }
                                                    else if (mapper.GetAttribute("Key").ToLower().Equals("pdf"))
                                                    {
                                                        em.SetAttribute("Value", "arc_PDF.png");
                                                    }
                                                    else
                                                    {
                                                        continue;
                                                    }
                                                }
                                                // EditText is written for every new mapping, and
                                                // OpenControl is copied only where the original had
                                                // it.
                                                em.SetAttribute("EditText", "Ralmeno Stub");

                                                if (mapper.HasAttribute("OpenControl"))
                                                {
                                                    em.SetAttribute("OpenControl", mapper.GetAttribute("OpenControl"));
                                                }
                                                element.AppendChild(em);
                                            }
                                            catch (Exception e)
                                            {
                                                myLog.Error("Error SetAttribute OpenControl:" + e.Message);
                                            }
                                        }
                                        try
                                        {
                                            // A generic arc_gen entry is appended once per
                                            // ByExtension element after the per-extension
                                            // mappings.
                                            XmlElement archem = xmldoc.CreateElement("Mapping");
                                            archem.SetAttribute("Key", "arc_gen");
                                            archem.SetAttribute("Value", "arc_ICGEN.gif");
                                            archem.SetAttribute("EditText", "Ralmeno Stub");
                                            archem.SetAttribute("OpenControl", "");
                                            element.AppendChild(archem);
                                        }
                                        catch (Exception e)
                                        {
                                            myLog.Error("Error CreateElement Mapping:" + e.Message);
                                        }
                                    }
                                }
                                // The whole document is saved back in place; any exception from
                                // loading through saving is only logged, and the flow continues to
                                // the browser deployment.
                                xmldoc.Save(mSPImagesPath + @"\TEMPLATE\XML\DOCICON.XML");
                            }
                            catch (Exception e)
                            {
                                myLog.Error("Error Save DOCICON.XML:" + e.Message);
                            }

                            // ArchiveBrowser is deployed only when JalnoRia is already in the
                            // GAC.
                            if (AveService.HasGACDll("JalnoRia", GetParameter.getpath(), myLog))
                            {
                                if (env.mSPSType == Common.ServiceEnvironment.SPSType.DocAve2010)
                                {
                                    string _wspPath = Common.AveEnv.BinDir + @"\SP2010\Arch\Browser\DocAve.SP2010.Archive.Browser.wsp";
                                    mSP.SafeStartProcess(env.mRootBinDir, env.mRootBinDir + "\\DocAve.SP2010.Item.SolutionUtility.exe", "install ArchiveBrowser DocAve.SP2010.Archive.Browser.wsp \"" + _wspPath + "\" " + Common.AveEnv.ProductVersion);
                                }
                                else
                                {
                                    AveService.InstallWebpart("ArchiveBrowser.wsp", GetParameter.getpath() + "\\bin\\SP2007Arch\\Config\\", myLog);
                                }
                            }
                            break;
                        case 1:
                            // Case 1 covers both a missing SharePoint DLL and an exception inside
                            // CheckSharepointVersion.
                            xml = "Error:Please install Microsoft SharePoint 2007 before enabling the Extension Archiver Agent type. ";
                            return xml;
                        case 2:
                            xml = "Error:" + errorMessage;
                            return xml;
                    }

                    try
                    {
                        // useArchive is set only when the version check returned 0, since cases 1
                        // and 2 return first.
                        env.SetEnvironment("useArchive", "true");
                    }
                    catch (Exception e)
                    {
                        myLog.Error("An error occurred while installing the Archiver agent type: " + e.ToString());
                    }
                }

                // Removal strips every mapping whose Key starts with "arc_" (any case) and deletes
                // the copied images before retracting the browser and related solutions.
                if (arch2010Agent == false && arch2007Agent == true)
                {
                    hasValidate = true;
                    try
                    {
                        string mSPImagesPath = GetWebSitePhysicalPath();
                        if (mSPImagesPath == null)
                        {
                            xml = "<Response type=\"33\"><Confirmation message=\"Succeed\"  restartIIS=\"false\"></Confirmation></Response>";
                            return xml;
                        }
                        XmlDocument xmldoc = new XmlDocument();
                        xmldoc.Load(mSPImagesPath + @"\TEMPLATE\XML\DOCICON.XML");
                        XmlNode docIconsRoot = xmldoc.SelectSingleNode("DocIcons");
                        // Here the loop walks ChildNodes; a child node that is not an element
                        // fails the cast and ends the removal block through its outer catch.
                        foreach (XmlElement element in docIconsRoot.ChildNodes)
                        {
                            if (element.Name.Equals("ByExtension", StringComparison.OrdinalIgnoreCase))
                            {
                                XmlNodeList list = element.ChildNodes;
                                int count = list.Count;
                                // ChildNodes is live, so after RemoveChild the next node moves to
                                // index i; decrementing i and count keeps it from being skipped.
                                // Example: removing index 2 of 5 re-reads index 2 with count 4.
                                for (int i = 0; i < count; i++)
                                {
                                    XmlElement child = (XmlElement)list[i];
                                    try
                                    {
                                        if (!child.GetAttribute("Key").StartsWith("arc_", StringComparison.OrdinalIgnoreCase))
                                        {
                                            continue;
                                        }

                                        string valueStr = child.GetAttribute("Value");
                                        element.RemoveChild(child);
                                        i--;
                                        count--;
                                    }
                                    catch (Exception e)
                                    {
                                        myLog.Info("Remove TEMPLATE File Error:" + e.ToString());
                                    }
                                }
                            }
                        }
                        // Images are deleted by the same file names that exist in data\archimg, so
                        // only files matching the archive image set are removed.
                        xmldoc.Save(mSPImagesPath + @"\TEMPLATE\XML\DOCICON.XML");
                        string[] Files = Directory.GetFiles(GetParameter.path + @"\data\archimg");
                        foreach (string f in Files)
                        {
                            int index = f.LastIndexOf(@"\");
                            File.Delete(mSPImagesPath + @"\TEMPLATE\IMAGES" + f.Substring(index));
                        }
                        if (env.mSPSType == Common.ServiceEnvironment.SPSType.DocAve2010)
                        {
                            mSP.SafeStartProcess(env.mRootBinDir, env.mRootBinDir + "\\DocAve.SP2010.Item.SolutionUtility.exe", "Uninstall ArchiveBrowser DocAve.SP2010.Archive.Browser.wsp  False");
                        }
                        else
                        {
                            AveService.UnistallWebpart("ArchiveBrowser.wsp", GetParameter.path, myLog);

                            //Uninstall FederatedSearchWebpart
                            string _commonProgramFilepath = System.Environment.GetEnvironmentVariable("CommonProgramFiles");
                            string _stsadmpath = _commonProgramFilepath + @"\Microsoft Shared\web server extensions\12\BIN\";
                            string STSADMtool = _commonProgramFilepath + @"\Microsoft Shared\web server extensions\12\BIN\STSADM.EXE";
                            // Each solution is retracted with -immediate before deletesolution,
                            // first for the federated search package and then for the end-user
                            // archiver package.
                            string arg2 = "-o retractsolution -immediate -allcontenturls " + "-name \"" + env.mRootDir + @"\bin\SP2007Arch\FederatedSearchWebpart\DocAve_FederatedSearch.wsp" + "\"";
                            mSP.SafeStartProcess(_stsadmpath, STSADMtool, arg2);

                            string arg3 = "-o deletesolution -name " + "\"" + env.mRootDir + @"\bin\SP2007Arch\FederatedSearchWebpart\DocAve_FederatedSearch.wsp" + "\"";
                            mSP.SafeStartProcess(_stsadmpath, STSADMtool, arg3);
                            string arg4 = "-o retractsolution -immediate -allcontenturls " + "-name \"" + env.mRootDir + @"bin\SP2007Arch\EndUserArchiverFeature\RalmeNo_EndUserArchiver.wsp" + "\"";
                            mSP.SafeStartProcess(_stsadmpath, STSADMtool, arg4);

                            string arg5 = "-o deletesolution -name " + "\"" + env.mRootDir + @"bin\SP2007Arch\EndUserArchiverFeature\RalmeNo_EndUserArchiver.wsp" + "\"";
                            mSP.SafeStartProcess(_stsadmpath, STSADMtool, arg5);
                        }
                    }
                    catch (Exception e)
                    {
                        myLog.Info("Uninstall Archiver error:" + e.ToString());
                    }
                }
                #endregion

                // If the SharePoint path or its IMAGES folder is missing, a success answer is
                // returned early, which skips BlobCom, Compliance and saving the new mask.
                if (hasValidate)
                {
                    string mSPImagesPath = GetWebSitePhysicalPath();
                    if (mSPImagesPath == null)
                    {
                        xml = "<Response type=\"33\"><Confirmation message=\"Succeed\"  restartIIS=\"false\"></Confirmation></Response>";

                        return xml;
                    }
                    string imageFilePath = mSPImagesPath + @"\TEMPLATE\IMAGES";
                    if (!Directory.Exists(imageFilePath))
                    {
                        xml = "<Response type=\"33\"><Confirmation message=\"Succeed\"  restartIIS=\"false\"></Confirmation></Response>";
                        return xml;
                    }
                    UpdateSPSystemFile(imageFilePath);
                }
                // Example: old [false,false] and new [true,false] gives 1 (install); old
                // [true,false] and new [false,false] gives -1; old [true,false] and new
                // [false,true] gives 0.
                hasToDoSomth = InstallOrUnInstallCompnents(oldStatusSet, newStatusSet);

                ProcessInstallOrUnInstallBlobCom(hasToDoSomth, mSP, env,RBSType);

                // IIS restart is requested when any of the listed features went from disabled to
                // enabled; disabling alone never asks for a restart.
                if ((!leantise2007Agent && leantise2010Agent) || (!arch2007Agent && arch2010Agent) || (!oldLotusAgent && newLotusAgent) || (!oldLivelinkAgent && newLivelinkAgent) || !siteBinChanged && isSiteBinAdded || !connectorFsChanged && isConnectorFsAdded || (!connectorMediaChanged && isConnectorMediaAdded))
                {

                    xml = "<Response type=\"33\"><Confirmation message=\"Succeed\" restartIIS=\"true\"></Confirmation></Response>";
                }
                else
                {
                    xml = "<Response type=\"33\"><Confirmation message=\"Succeed\" restartIIS=\"false\"></Confirmation></Response>";
                }

            }
            catch (Exception e)
            {
                // If an exception reaches here, xml may still be empty; an empty string does not
                // start with "Error", so the new mask is still saved and an empty answer returned.
                myLog.Error("Error in confirm: " + e.ToString());
            }

            #region Compliance
            // Only disabling is handled here, and only on the 2010 type, where the compliance
            // solution package is uninstalled.
            bool oldComplianceAgent = (oldAgentType & AUDITOR_AGENT) == AUDITOR_AGENT;
            bool isComplianceAgent = (newAgentType & AUDITOR_AGENT) == AUDITOR_AGENT;

            if (!isComplianceAgent)
            {
                if (oldComplianceAgent)
                {
                    if (env.mSPSType == Common.ServiceEnvironment.SPSType.DocAve2010)
                        mSP.SafeStartProcess(env.mRootBinDir, env.mRootBinDir + "\\DocAve.SP2010.Item.SolutionUtility.exe", "Uninstall ComplianceAudit DocAve.SP2010.Compliance.MiveBex.wsp false");
                }
            }
            #endregion
            // Answers starting with "Error" (any case) leave the stored mask unchanged; otherwise
            // the new mask goes to agentType2010 or agentType according to the environment type.
            if (!xml.StartsWith("Error", StringComparison.OrdinalIgnoreCase))
            {
                if (env.mSPSType == Common.ServiceEnvironment.SPSType.DocAve2010)
                {
                    env.ChangeEnvironment("agentType2010", newAgentType.ToString());
                }
                else 
                {
                    env.ChangeEnvironment("agentType", newAgentType.ToString());
                }
            }
            return xml;
        }

        /// <summary>
        /// Ensures setrect.gif and topnav.gif exist in the given IMAGES folder; the argument is a
        /// folder, not a SharePoint root.
        /// </summary>
        private static void UpdateSPSystemFile(string mSPImagesPath)
        {
            if (Directory.Exists(mSPImagesPath))
            {
                UpdateSPSystemFile("setrect.gif", mSPImagesPath + @"\setrect.gif");
                UpdateSPSystemFile("topnav.gif", mSPImagesPath + @"\topnav.gif");
            }
            else
            {
                myLog.Info(string.Format("Can not find path: {0}, stop updating SharePoint images.", mSPImagesPath));
            }
        }

        /// <summary>
        /// Copies only when the destination is missing, so existing SharePoint files are never
        /// overwritten; the source comes from bin\SP2007Arch\config and failures are logged as
        /// warnings.
        /// </summary>
        private static void UpdateSPSystemFile(string mFileName, string mDestFilePath)
        {
            if (!File.Exists(mDestFilePath))
            {
                string mSourceFilePath = GetParameter.path + "bin\\SP2007Arch\\config\\" + mFileName;

                if (File.Exists(mSourceFilePath))
                {
                    try
                    {
                        File.Copy(mSourceFilePath, mDestFilePath);
                    }
                    catch (Exception ex)
                    {
                        string message = string.Format("An error occurred while copying file {0} to {1}.\r\nError: {2}", mSourceFilePath, mDestFilePath, ex.ToString());
                        myLog.Warn(message);
                    }
                }
                else
                {
                    myLog.Warn(string.Format("An error occurred while updating SharePoint system file, cannot find the source file: {0}", mSourceFilePath));
                }
            }
        }

        /// <summary>
        /// Returns an empty string when iisreset was started without throwing, or "Error iis
        /// information:" plus the exception message.
        /// </summary>
        public string RestartIIS()
        {
            string returnStr = string.Empty;
            try
            {
                SafeProcess mSP = new SafeProcess();
                mSP.SafeStartProcess(System.Environment.SystemDirectory, @"iisreset", "");
                returnStr = "";
            }
            #region catch clause
            catch (Exception er)
            {
                returnStr = "Error iis information:" + er.Message;
            }
            #endregion
            return returnStr;
        }

        /// <summary>
        /// Returns 1 when every old flag is false and any new flag is true, -1 when any old flag is
        /// true and every new flag is false, and 0 otherwise; empty or unequal-length lists give 0.
        /// </summary>
        public int InstallOrUnInstallCompnents(List<bool> oldStatusSet, List<bool> newStatusSet)
        {
            int numOfStatus = oldStatusSet.Count;

            if (numOfStatus == 0 || numOfStatus != newStatusSet.Count)
            {
                return 0;
            }
            else
            {
                bool isOldAllFlaseExceptFirst = !oldStatusSet[0];
                bool hasOldTrue = oldStatusSet[0];
                bool hasNewTrue = newStatusSet[0];
                bool isNewAllFlaseExceptFirst = !newStatusSet[0];

                // Despite its name, isOldAllFlaseExceptFirst starts from the first flag too, so it
                // ends up meaning that all old flags are false.
                for (int i = 1; i < numOfStatus; i++)
                {
                    isOldAllFlaseExceptFirst = isOldAllFlaseExceptFirst && (!oldStatusSet[i]);
                    hasNewTrue = hasNewTrue || newStatusSet[i];
                }

                if (isOldAllFlaseExceptFirst && hasNewTrue)
                {
                    return 1;
                }
                else
                {
                    // Only reached when the install test failed, so the uninstall test is computed
                    // lazily in a second pass.
                    for (int i = 1; i < numOfStatus; i++)
                    {
                        hasOldTrue = hasOldTrue || oldStatusSet[i];
                        isNewAllFlaseExceptFirst = isNewAllFlaseExceptFirst && (!newStatusSet[i]);
                    }
                    if (hasOldTrue && isNewAllFlaseExceptFirst)
                    {
                        return -1;
                    }
                    else
                    {
                        return 0;
                    }
                }

            }
        }

        /// <summary>
        /// shouldDo comes from InstallOrUnInstallCompnents. The registry check makes both
        /// directions repeatable: install runs only when Software\ralmeno\DocAveBlobCom has no
        /// "path" value, and uninstall only when it has one. myLog is an EvtaBex, so the
        /// EvtaBex overload of JudgeHasProduct is called.
        /// </summary>
        public void ProcessInstallOrUnInstallBlobCom(int shouldDo, SafeProcess sp,Common.ServiceEnvironment env,int RBSType)
        {
            // RBS follows BlobCom only on the 2010 type: RBSType 1 adds the package install after
            // BlobCom install, and RBSType 2 adds the package uninstall after BlobCom uninstall.
            switch (shouldDo)
            {
                case 1:
                    {
                        if (!JudgeHasProduct("ralmeno", "DocAveBlobCom", myLog))
                        {
                            myLog.Info("Start to install BlobCom...");
                            if (env.mSPSType == Common.ServiceEnvironment.SPSType.DocAve2010)
                            {
                                BlobCom("InstallBlobCom", sp, true);
                                if (RBSType == 1)
                                {//RBS INSTALL
                                    RBSInstall("PackageInstall", sp);
                                }
                            }
                            else
                            {
                                BlobCom("install ", sp, false);
                            }
                        }
                    } break;
                case -1:
                    {
                        if (JudgeHasProduct("ralmeno", "DocAveBlobCom", myLog))
                        {
                            myLog.Info("Start to uninstall BlobCom...");
                            if (env.mSPSType == Common.ServiceEnvironment.SPSType.DocAve2010)
                            {
                                BlobCom("UninstallBlobCom", sp, true);
                                if (RBSType == 2)
                                {//RBS UNINSTALL
                                    RBSInstall("PackageUninstall", sp);
                                }
                            }
                            else
                            {
                                BlobCom("uninstall ", sp, false);
                            }
                        }
                    } break;
            }
        }

        /// <summary>
        /// install or uninstall blobcom
        /// </summary>
        /// <param name="argstr">exe installblobcom or install</param>
        /// <param name="sp">SafeProcess</param>
        public static void BlobCom(string argstr, SafeProcess sp, bool is2010)
        {
            try
            {
                string installpath = "";
                if (is2010)
                {
                    installpath = GetParameter.getpath() + @"bin\DocAve.SP2010.Storage.Assist.exe";
                }
                else
                {
                    installpath = GetParameter.getpath() + @"bin\DocAveBlobComInstall.exe";
                }
                string path = GetParameter.getpath() + @"bin\";
                // The install path is appended right after argstr, so "install " gives install
                // "path" while "InstallBlobCom" gives InstallBlobCom"path" with no space.
                string args = argstr + "\"" + GetParameter.getpath() + "\"";
                sp.SafeStartProcess(path, installpath, args);
                // The success message is logged whenever SafeStartProcess returns without
                // throwing; the trimmed "install" and "InstallBlobCom" are treated as installs and
                // anything else as an uninstall.
                if (argstr == "InstallBlobCom" || argstr.Trim() == "install")
                {
                    myLog.Info("Install BlobCom Successful.");
                }
                else
                {
                    myLog.Info("UnInstall BlobCom Successful.");
                }
            }
            catch (Exception er)
            {
                myLog.Error("BlobCom() error:" + er.ToString());
            }
        }

        /// <summary>
        /// argstr is passed alone as the command line, for example "PackageInstall" or
        /// "PackageUninstall"; errors are logged, not rethrown.
        /// </summary>
        public static void RBSInstall(string argstr, SafeProcess sp)
        {
            string installpath = GetParameter.getpath() + @"bin\DocAve.SP2010.Storage.RBSInstall.exe";
            try
            {
                string path = GetParameter.getpath() + @"bin\";
                sp.SafeStartProcess(path, installpath, argstr);
            }
            catch (Exception er)
            {
                myLog.Error("InstallRBS() error:" + er.ToString());
            }
        }

        /// <summary>
        /// Same registry test as the EvtaBex overload below, but failures are written to a Windows
        /// EventLog as Error entries.
        /// </summary>
        private static bool JudgeHasProduct(string ProductSeriName, string ProductName, EventLog mylog)
        {
            bool hasInstall = false;
            try
            {
                Microsoft.Win32.RegistryKey rk = Microsoft.Win32.Registry.LocalMachine;
                Microsoft.Win32.RegistryKey rk2 = rk.OpenSubKey("Software\\" + ProductSeriName + "\\" + ProductName, false);
                if (rk2 != null&&rk2.GetValue("path")!=null)
                {
                    hasInstall = true;
                }
            }
            catch (Exception er)
            {
                mylog.WriteEntry("judge has product error:" + er.Message, EventLogEntryType.Error);
            }
            return hasInstall;
        }

        /// <summary>
        /// Reads the Location value of the 14.0 Web Server Extensions key, falling back to 12.0
        /// when any step of the first lookup fails; if both fail it returns null.
        /// </summary>
        private string GetWebSitePhysicalPath()
        {
            //目前只能支持read-only的操作,不能写,不能删除
            Microsoft.Win32.RegistryKey rk = null;
            try
            {
                string strSPPath;
                try
                {
                    strSPPath = Microsoft.Win32.Registry.LocalMachine.OpenSubKey("SoftWare").OpenSubKey("Microsoft").OpenSubKey("Shared tools").OpenSubKey("Web Server Extensions").OpenSubKey("14.0").GetValue("Location").ToString();
                }
                catch
                {
                    strSPPath = Microsoft.Win32.Registry.LocalMachine.OpenSubKey("SoftWare").OpenSubKey("Microsoft").OpenSubKey("Shared tools").OpenSubKey("Web Server Extensions").OpenSubKey("12.0").GetValue("Location").ToString();
                }
                // The trailing backslash is stripped because callers append paths that begin with
                // a backslash, such as \TEMPLATE\XML.
                if (strSPPath.EndsWith(@"\"))
                {
                    strSPPath = strSPPath.Substring(0, strSPPath.Length - 1);
                }
                return strSPPath;
            }
            catch
            {
                return null;
            }
            finally
            {
                if (rk != null)
                {
                    rk.Close();
                }
            }
        }

        /// <summary>
        /// Turns the request into a Response by replacing every "Request" substring in the raw
        /// text, then fills AgentTypeVerification with the current mask and AgentType elements for
        /// types this machine cannot run.
        /// </summary>
        public static string GetUnableAgentTypeXml(Common.EvtaBex mylog, string request)
        {
            XmlDocument xmldocAgentType = new XmlDocument();
            // The replacement is plain text, so it also changes "Request" inside attribute values
            // or other element names.
            request = request.Replace("Request", "Response");
            xmldocAgentType.LoadXml(request);
            try
            {
                String type = string.Empty;

                // The stored mask becomes the type attribute, read from agentType2010 or agentType
                // according to the service-wide environment type.
                XmlNode root = GetParameter.ReadVCEnv();

                if (MainServ.env.mSPSType == Common.ServiceEnvironment.SPSType.DocAve2010)
                {
                    type = root.Attributes["agentType2010"].Value;
                }
                else
                {
                    type = root.Attributes["agentType"].Value;
                }
                // The request must contain /Request/AgentTypeVerification; without it the cast
                // yields null, the catch logs a warning, and the partly rewritten document is
                // returned.
                XmlNode agent = xmldocAgentType.SelectSingleNode("/Response/AgentTypeVerification");
                XmlElement agentTypeVerification = (XmlElement)agent;
                agentTypeVerification.SetAttribute("type", type);
                agentTypeVerification.SetAttribute("selectedSPSearch", "false");
                XmlNode agent1 = xmldocAgentType.GetElementsByTagName("Response")[0];
                try
                {
                    // No SQL Server instances found marks the high availability SQL agent as
                    // unavailable; an exception while checking only logs a warning.
                    SQLServerInstanceCollection sqlInstances = new SQLServerInstanceCollection();
                    sqlInstances.Initialize();
                    if (sqlInstances.instances.Count <= 0)
                    {
                        AddAgentType(xmldocAgentType, ref agent1, "High Availability SQL Agent");
                    }
                }
                catch (Exception er)
                {
                    mylog.Warn("Error check High Availability SQL Agent:" + er.Message, EventLogEntryType.Error);
                }

                if (!HasNotes(mylog))
                {
                    AddAgentType(xmldocAgentType, ref agent1, "Lotus Migration for Lotus agent");
                }

                // Without a SharePoint timer service, every SharePoint-dependent type is listed
                // and installSP is "false"; with one, only search integration may be listed, when
                // GetMossOrWss returns 1.
                if (!HasSharepoint())
                {
                    AddAgentType(xmldocAgentType, ref agent1, "Replicator");
                    AddAgentType(xmldocAgentType, ref agent1, "Administrator");
                    AddAgentType(xmldocAgentType, ref agent1, "DocAve Item/Site Collection/Site Level for MOSS 2007");
                    AddAgentType(xmldocAgentType, ref agent1, "Extension Archiver for MOSS 2007");
                    AddAgentType(xmldocAgentType, ref agent1, "Integrate with SharePoint Search");
                    AddAgentType(xmldocAgentType, ref agent1, "Lotus Migration for MOSS agent");
                    AddAgentType(xmldocAgentType, ref agent1, "Platform Recovery Control Agent");
                    AddAgentType(xmldocAgentType, ref agent1, "High Availability Sync Agent");
                    AddAgentType(xmldocAgentType, ref agent1, "ComplianceArchiver");
                    AddAgentType(xmldocAgentType, ref agent1, "Auditor");
                    AddAgentType(xmldocAgentType, ref agent1, "SharePoint Migration");
                    AddAgentType(xmldocAgentType, ref agent1, "eRoom Migration for MOSS agent");
                    AddAgentType(xmldocAgentType, ref agent1, "Public Folder to MOSS 2007 Migrator");
                    AddAgentType(xmldocAgentType, ref agent1, "Content Manager");
                    AddAgentType(xmldocAgentType, ref agent1, "Deployment Manager");
                    AddAgentType(xmldocAgentType, ref agent1, "Livelink Migration for Moss agent");
                    AddAgentType(xmldocAgentType, ref agent1, "SharePoint 2007 Site Bin");
                    AddAgentType(xmldocAgentType, ref agent1, "eDiscovery agent");
                    AddAgentType(xmldocAgentType, ref agent1, "Report Center");
                    AddAgentType(xmldocAgentType, ref agent1, "Real Time Archive");
                    AddAgentType(xmldocAgentType, ref agent1, "Connector/FileShareDocLib");
                    AddAgentType(xmldocAgentType, ref agent1, "Connector/VideoDocLib");
                    AddAgentType(xmldocAgentType, ref agent1, "EMCMOSSAgentType");

                    AddAgentAttribute(xmldocAgentType, ref agent1, "installSP", "false");
                }
                else
                {
                    if (Common.RegisterParameters.GetMossOrWss() == 1)
                    {
                        AddAgentType(xmldocAgentType, ref agent1, "Integrate with SharePoint Search");
                    }
                    AddAgentAttribute(xmldocAgentType, ref agent1, "installSP", "true");

                }
                // agentSPVersion is "07", "03" or "07,03" as described at GetSharePointVersion.
                string agentSPVersion = string.Empty;
                agentSPVersion = GetSharePointVersion();
                AddAgentAttribute(xmldocAgentType, ref agent1, "agentSPVersion", agentSPVersion);

                if (!HasErom())
                {
                    AddAgentType(xmldocAgentType, ref agent1, "eRoom Migration for eRoom agent");
                }

                // livelinkAgent is "true" only when CheckJSharp finds an installed v2.0
                // redistributable entry.
                if (CheckJSharp(mylog))
                {
                    AddAgentAttribute(xmldocAgentType, ref agent1, "livelinkAgent", "true");
                }
                else
                {
                    AddAgentAttribute(xmldocAgentType, ref agent1, "livelinkAgent", "false");
                }

                if (!CheckEMC(mylog))
                {
                    AddAgentType(xmldocAgentType, ref agent1, "EMCforEMCdocumentum");
                }

                // On the 2010 type hasRBS reflects whether the Remote Blob Storage key exists;
                // every other type always reports "true".
                if (MainServ.env.mSPSType == Common.ServiceEnvironment.SPSType.DocAve2010)
                {
                    AddAgentAttribute(xmldocAgentType, ref agent1, "hasRBS", CheckRegistValue().ToString().ToLower());
                }
                else
                {
                    AddAgentAttribute(xmldocAgentType, ref agent1, "hasRBS", "true");
                }
            }
            catch (Exception e)
            {
                mylog.Warn("Error when get unable agent type :" + e.ToString());
            }
            // OuterXml is returned even after a caught exception, so callers can receive a partly
            // filled response.
            return xmldocAgentType.OuterXml;
        }
        /// <summary>
        /// Opens the key with write access, so any exception, such as lacking the right to write to
        /// it, gives false just like an absent key.
        /// </summary>
        private static bool CheckRegistValue()
        {
            try
            {
                Microsoft.Win32.RegistryKey rk = Microsoft.Win32.Registry.LocalMachine.OpenSubKey(@"SOFTWARE\Microsoft\Remote Blob Storage", true);
                if (rk == null)
                {
                    return false;
                }
                return true;
            }
            catch
            {
                return false;
            }
        }
        /// <summary>
        /// Looks for a subkey whose name contains "v2.0" with an Install value of 1; a matching
        /// subkey without an Install value throws, which is logged and gives false.
        /// </summary>
        private static bool CheckJSharp(Common.EvtaBex mylog)
        {
            try
            {
                Microsoft.Win32.RegistryKey objLocalMachine = Microsoft.Win32.Registry.LocalMachine;
                Microsoft.Win32.RegistryKey objParentKey = objLocalMachine.OpenSubKey(@"SOFTWARE\Microsoft\Visual JSharp Setup\Redist");
                if (objParentKey != null)
                {
                    foreach (string subItem in objParentKey.GetSubKeyNames())
                    {
                        if (subItem.IndexOf("v2.0") != -1)
                        {
                            Microsoft.Win32.RegistryKey objSubKey = objParentKey.OpenSubKey(subItem);
                            int checkChanged = (int)objSubKey.GetValue("Install");
                            if (checkChanged == 1)
                            {
                                return true;
                            }
                        }
                    }
                }
                return false;
            }
            catch (Exception er)
            {
                mylog.Warn("CheckJSharp() error:" + er.ToString());
                return false;
            }
        }

        /// <summary>
        /// Scans HKLM Uninstall entries for a case-insensitive DisplayName match; a missing
        /// Uninstall key throws, which is logged and gives false.
        /// </summary>
        private static bool CheckEMC(Common.EvtaBex mylog)
        {
            try
            {
                Microsoft.Win32.RegistryKey objLocalMachine = Microsoft.Win32.Registry.LocalMachine;
                Microsoft.Win32.RegistryKey objParentKey = objLocalMachine.OpenSubKey(@"SOFTWARE\Microsoft\Windows\CurrentVersion\Uninstall");
                foreach (string subItem in objParentKey.GetSubKeyNames())
                {
                    Microsoft.Win32.RegistryKey objSubKey = objParentKey.OpenSubKey(subItem);
                    string displayName = (string)objSubKey.GetValue("DisplayName");
                    if (!string.IsNullOrEmpty(displayName) && displayName.Equals("Documentum DFC Runtime Environment", StringComparison.OrdinalIgnoreCase))
                    {
                        return true;
                    }
                }
                return false;
            }
            catch (Exception er)
            {
                mylog.Warn("CheckEMC() error:" + er.ToString());
                return false;
            }
        }

        /// <summary>
        /// Install root read once when the class is first used; the FileMigration section uses it
        /// for the package and cab paths.
        /// </summary>
        public static String parameter = GetParameter.getpath();

        /// <summary>
        /// Maps the agent type names used by GetUnableAgentTypeXml to the numbers written as
        /// AgentType text.
        /// </summary>
        private static Hashtable AgentTypeList = CheckAgentType();

        /// <summary>
        /// Values mix int, uint and long literals; AddAgentType only calls ToString on them, so the
        /// boxed type does not matter. The search integration entry uses -1.
        /// </summary>
        private static Hashtable CheckAgentType()
        {
            Hashtable agentTypes = new Hashtable();
            agentTypes.Add("ComplianceArchiver", 536870912);
            agentTypes.Add("Auditor", 1073741824);
            agentTypes.Add("DocAve Item/Site Collection/Site Level for MOSS 2007", 3584);
            agentTypes.Add("Platform Recovery Control Agent", 131072);
            agentTypes.Add("Platform Recovery Member Agent", 262144);
            agentTypes.Add("High Availability SQL Agent", 33554432);
            agentTypes.Add("High Availability Sync Agent", 16777216);
            agentTypes.Add("FileMigrator", 67108864);
            agentTypes.Add("SharePoint Migration", 8454144);
            agentTypes.Add("Public Folder to MOSS 2007 Migrator", 32768);
            agentTypes.Add("eRoom Migration for eRoom agent", 2147483648u);
            agentTypes.Add("eRoom Migration for MOSS agent", 4294967296L);
            agentTypes.Add("Lotus Migration for Lotus agent", 34359738368L);
            agentTypes.Add("Lotus Migration for MOSS agent", 68719476736L);
            agentTypes.Add("Replicator", 268435456);
            agentTypes.Add("Content Manager", 17179877376L);
            agentTypes.Add("Deployment Manager", 137438953472L);
            agentTypes.Add("Administrator", 134217728);
            agentTypes.Add("Extension Archiver for MOSS 2007", 4096);
            agentTypes.Add("Integrate with SharePoint Search", -1);
            agentTypes.Add("eDiscovery agent", 2199023255552L);
            agentTypes.Add("Livelink Migration for Livelink agent", 4398046511104L);
            agentTypes.Add("Livelink Migration for Moss agent", 8796093022208L);
            agentTypes.Add("SharePoint 2007 Site Bin", 17592186044416L);
            agentTypes.Add("Report Center", 1099511627776L);
            agentTypes.Add("Real Time Archive", 70368744177664L);
            agentTypes.Add("Connector/FileShareDocLib", 35184372088832L);
            agentTypes.Add("Connector/VideoDocLib", 140737488355328L);
            agentTypes.Add("EMCforEMCdocumentum", 562949953421312L);
            agentTypes.Add("EMCMOSSAgentType", 1125899906842624L);
            return agentTypes;
        }

        /// <summary>
        /// Names missing from AgentTypeList are skipped silently. Example: "Report Center" appends
        /// an AgentType element with text 1099511627776. The ref parameter is never reassigned.
        /// </summary>
        private static void AddAgentType(XmlDocument doc, ref XmlNode agent, string agentTypeName)
        {
            if (!AgentTypeList.Contains(agentTypeName))
            {
                return;
            }
            XmlNode agent1 = agent.SelectSingleNode("/Response/AgentTypeVerification");
            XmlElement agentType = doc.CreateElement(@"AgentType");
            agentType.InnerText = AgentTypeList[agentTypeName].ToString();
            agent1.AppendChild(agentType);
        }

        /// <summary>
        /// Sets or overwrites the attribute on the AgentTypeVerification element found by absolute
        /// path; doc is not used.
        /// </summary>
        private static void AddAgentAttribute(XmlDocument doc, ref XmlNode agent, string attributeName, string value)
        {
            XmlElement agent1 = (XmlElement)agent.SelectSingleNode("/Response/AgentTypeVerification");
            agent1.SetAttribute(attributeName, value);
        }

        /// <summary>
        /// Starts from "07"; if a "60" folder SharePoint DLL exists, the result is "07,03" when a
        /// "12" folder DLL also exists and "03" when it does not. On 64-bit Windows the (x86)
        /// folders are checked as well.
        /// </summary>
        private static string GetSharePointVersion()
        {
            bool isWin64 = false;
            string moss = string.Empty;
            try
            {
                isWin64 = Common.RegisterParameters.isWinX64();
                moss = "07";
                string commonProgramFilepath = System.Environment.GetEnvironmentVariable("CommonProgramFiles");
                string commonProgramFilepathx64 = string.Empty;
                string westons = string.Empty;
                if (isWin64)
                {
                    string commonProgramFilepathx86 = System.Environment.GetEnvironmentVariable("CommonProgramFiles(x86)");
                    commonProgramFilepathx64 = commonProgramFilepathx86 + @"\Microsoft Shared\Web Server Extensions\60\ISAPI\Microsoft.SharePoint.dll";
                    westons = commonProgramFilepathx86 + @"\Microsoft Shared\Web Server Extensions\12\ISAPI\Microsoft.SharePoint.dll";
                }
                string spPath = commonProgramFilepath + @"\Microsoft Shared\Web Server Extensions\60\ISAPI\Microsoft.SharePoint.dll";
                string weston = commonProgramFilepath + @"\Microsoft Shared\Web Server Extensions\12\ISAPI\Microsoft.SharePoint.dll";
                if (File.Exists(commonProgramFilepathx64) || File.Exists(spPath))
                {
                    if (File.Exists(westons) || File.Exists(weston))
                    {
                        moss = moss + ",03";
                    }
                    else
                    {
                        moss = "03";
                    }
                }
            }
            catch (Exception e)
            {
                // After an exception the value built so far is returned: empty if isWinX64 threw,
                // otherwise "07" or a value already set.
                myLog.Info("Exception when get sharepoint version.\n" + e.ToString());
            }

            return moss;
        }

        /// <summary>
        /// Checks installer product names in HKCR first, then HKLM Uninstall display names, both
        /// compared case-insensitively; any exception gives false.
        /// </summary>
        private static bool HasErom()
        {
            try
            {
                Microsoft.Win32.RegistryKey objLocalMachine1 = Microsoft.Win32.Registry.ClassesRoot;
                Microsoft.Win32.RegistryKey objParentKey1 = objLocalMachine1.OpenSubKey("Installer\\Products");
                foreach (string subItem in objParentKey1.GetSubKeyNames())
                {
                    Microsoft.Win32.RegistryKey objSubKey = objParentKey1.OpenSubKey(subItem);
                    string displayName = (string)objSubKey.GetValue("ProductName");
                    if (!string.IsNullOrEmpty(displayName) && displayName.Equals("eRoom Server", StringComparison.OrdinalIgnoreCase))
                    {
                        return true;
                    }
                }
                Microsoft.Win32.RegistryKey objLocalMachine = Microsoft.Win32.Registry.LocalMachine;
                Microsoft.Win32.RegistryKey objParentKey = objLocalMachine.OpenSubKey(@"SOFTWARE\Microsoft\Windows\CurrentVersion\Uninstall");
                foreach (string subItem in objParentKey.GetSubKeyNames())
                {
                    Microsoft.Win32.RegistryKey objSubKey = objParentKey.OpenSubKey(subItem);
                    string displayName = (string)objSubKey.GetValue("DisplayName");
                    if (!string.IsNullOrEmpty(displayName) && displayName.Equals("eRoom Server", StringComparison.OrdinalIgnoreCase))
                    {
                        return true;
                    }
                }
                return false;
            }
            catch
            {
                return false;
            }
        }

        /// <summary>
        /// SharePoint is taken as installed when either the SPTimerV3 or the SPTimerV4 service key
        /// exists.
        /// </summary>
        private static bool HasSharepoint()
        {
            try
            {
                Microsoft.Win32.RegistryKey objLocalMachine = Microsoft.Win32.Registry.LocalMachine;
                Microsoft.Win32.RegistryKey objParentKeyOver3 = objLocalMachine.OpenSubKey(@"SYSTEM\CurrentControlSet\Services\SPTimerV3");
                Microsoft.Win32.RegistryKey objParentKeyOver4 = objLocalMachine.OpenSubKey(@"SYSTEM\CurrentControlSet\Services\SPTimerV4");
                if (objParentKeyOver3 == null && objParentKeyOver4 == null)
                {
                    return false;
                }
                return true;
            }
            catch
            {
                return false;
            }
        }

        /// <summary>
        /// Used by ProcessInstallOrUnInstallBlobCom: true only when
        /// HKLM\Software\&lt;series&gt;\&lt;product&gt; exists and has a "path" value; errors are
        /// logged as warnings and give false.
        /// </summary>
        private static bool JudgeHasProduct(string ProductSeriName, string ProductName, Common.EvtaBex mylog)
        {
            bool hasInstall = false;
            try
            {
                Microsoft.Win32.RegistryKey rk = Microsoft.Win32.Registry.LocalMachine;
                Microsoft.Win32.RegistryKey rk2 = rk.OpenSubKey("Software\\" + ProductSeriName + "\\" + ProductName, false);
                if (rk2 != null && rk2.GetValue("path") != null)
                {
                    hasInstall = true;
                }
            }
            catch (Exception er)
            {
                mylog.Warn("judge has product error:" + er.Message, EventLogEntryType.Error);
            }
            return hasInstall;
        }

        /// <summary>
        /// Checks the key under SOFTWARE first, then its Wow6432Node copy, so either registry view
        /// counts.
        /// </summary>
        private static bool HasNotes(Common.EvtaBex el)
        {
            try
            {
                Microsoft.Win32.RegistryKey objLocalMachine = Microsoft.Win32.Registry.LocalMachine;
                Microsoft.Win32.RegistryKey objParentKeyOver3 = objLocalMachine.OpenSubKey(@"SOFTWARE\Lotus\Notes");
                if (objParentKeyOver3 != null)
                {
                    return true;
                }
                Microsoft.Win32.RegistryKey objLocalMachine1 = Microsoft.Win32.Registry.LocalMachine;
                Microsoft.Win32.RegistryKey objParentKeyOver4 = objLocalMachine1.OpenSubKey(@"SOFTWARE\Wow6432Node\Lotus\Notes");
                if (objParentKeyOver4 != null)
                {
                    return true;
                }
                return false;
            }
            catch (Exception er)
            {
                el.Warn("Failed in HasNotes():" + er.Message, EventLogEntryType.Error);
                return false;
            }
        }


        /// <summary>
        /// Returns 0 when the "14" DLL exists, or when the "12" DLL has build part 6023 or above; 2
        /// with msg for an older "12" build, such as 4518; 1 with msg when neither DLL exists; and
        /// 1 with an empty msg on exception.
        /// </summary>
        private static int CheckSharepointVersion(out string msg)
        {
            int result = 0;
            msg = string.Empty;
            try
            {
                int installVersion = 0;
                string _commonProgramFilepath = System.Environment.GetEnvironmentVariable("CommonProgramFiles");
                string _insdllHelperDLLFilepath1 = _commonProgramFilepath + @"\Microsoft Shared\Web Server Extensions\12\ISAPI\Microsoft.SharePoint.dll";
                string _insdllHelperDLLFilepath2 = _commonProgramFilepath + @"\Microsoft Shared\Web Server Extensions\14\ISAPI\Microsoft.SharePoint.dll";
                if (File.Exists(_insdllHelperDLLFilepath2))
                {
                    result = 0;
                }
                else
                    if (File.Exists(_insdllHelperDLLFilepath1))
                    {
                        //Check SP2.Buildpart
                        FileVersionInfo dllversion = FileVersionInfo.GetVersionInfo(_insdllHelperDLLFilepath1);
                        installVersion = dllversion.ProductBuildPart;
                        if (installVersion < 6023)
                        {
                            msg = "Extension Archiver leverages new SharePointAPI included in WSS v3 and MOSS 2007 Service Pack 1." +
                            "DocAve has not detected this Service Pack." +
                            "Please make sure you have this installed prior to enabling Extension Archiver.";
                            result = 2;
                        }
                    }
                    else
                    {
                        msg = "Extension Archiver leverages new SharePointAPI included in WSS v3 and MOSS 2007 Service Pack 1." +
                            "DocAve has not detected this Service Pack." +
                            "Please make sure you have this installed prior to enabling Extension Archiver.";
                        result = 1;
                    }
            }
            catch
            {
                result = 1;
            }
            return result;
        }

        /// <summary>
        /// Compares each installer ProductName with the fixed string, trailing space included,
        /// ignoring case; any exception while scanning gives false.
        /// </summary>
        private static bool CheckMoss2007()
        {
            try
            {
                Microsoft.Win32.RegistryKey objLocalMachine1 = Microsoft.Win32.Registry.ClassesRoot;
                Microsoft.Win32.RegistryKey objParentKey1 = objLocalMachine1.OpenSubKey("Installer\\Products");
                foreach (string subItem in objParentKey1.GetSubKeyNames())
                {
                    Microsoft.Win32.RegistryKey objSubKey = objParentKey1.OpenSubKey(subItem);
                    string displayName = (string)objSubKey.GetValue("ProductName");
                    if (displayName.Equals("Microsoft Office SharePoint Server 2007 ", StringComparison.OrdinalIgnoreCase))
                    {
                        return true;
                    }
                }
                return false;
            }
            catch
            {
                return false;
            }
        }
    }
}

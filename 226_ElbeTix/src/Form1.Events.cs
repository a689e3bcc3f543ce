/*
 * Runs the main configuration window: elevates the process, picks the display language, loads
 * localized controls, validates and tests server and client connection settings, and applies all
 * agent and web service configuration when the user confirms. Main relaunches the process elevated
 * when it is not running as administrator, sets Japanese when the culture display name matches,
 * and starts Form1. Form1_Load sets text and images from the resource manager, disables agent
 * check boxes whose prerequisites are absent, and then hands one parameter XML node to several
 * Load* methods. The test button checks the host and port fields on the UI thread and starts
 * background threads; those threads update controls only through SetPicVisible and
 * SetCheckBoxEnable. The remaining handlers keep the SSL, web service, certificate and agent check
 * boxes consistent with each other and switch the visible agent panels.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using System.Data;
using System.IO;
using System.Resources;
using System.Text;
using System.Globalization;
using System.Net.Sockets;
using System.ServiceProcess;
using System.Threading;
using ElbeTix.AveClass;
using System.Xml;
using System.Security.Cryptography.X509Certificates;
using System.Security.Cryptography;
using AveReportCenterSolutionInstall;

namespace ElbeTix
{
    internal partial class Form1 : System.Windows.Forms.Form
    {
        /// <summary>
        /// Entry point. Elevation is checked before any UI exists, and the language is chosen
        /// before the form is constructed.
        /// </summary>
        [STAThread]
        private static void Main()
        {

            try
            {
                // If IsAdmin or RestartElevated throws, the empty catch swallows the error and
                // startup continues in the current, unelevated process.
                if (!VistaSecurity.IsAdmin())
                {
                    VistaSecurity.RestartElevated();
                    // After an elevated copy has been launched, this instance returns without
                    // showing a window, so only one configuration form ends up running.
                    return;
                }
            }
            catch { }

            try
            {
                // DisplayName is itself localized, so the same Japanese culture can appear either
                // in English or in Japanese. Both forms are accepted, and any other culture leaves
                // Language at its default.
                String strCulture = System.Globalization.CultureInfo.CurrentCulture.DisplayName;
                if (strCulture == "Japanese (Japan)" || strCulture == "日本語 (日本)")
                {
                    Language = "Japanese";
                }
            }
            catch (Exception ex)
            {
                // A failure here is only logged, and the form still starts on the next line.
                myLog.Error(log.GetString("L0001", culture), ex);
            }

            // Blocks until the form closes. BtConfirm_Click and button1_Click end the run by
            // closing the form.
            Application.Run(new Form1());
        }

        /// <summary>
        /// Sets up the whole window before it is shown: localized text and images,
        /// prerequisite-based disabling, saved settings from the parameter XML, and default
        /// selections.
        /// </summary>
        private void Form1_Load(object sender, System.EventArgs e)
        {
            try
            {
                // Clears the combo box before the three items are added below, so running this
                // method again does not duplicate them.
                comboBox1.Items.Clear();

                // The embedded resource names are themselves read from rm. If a key is missing,
                // GetManifestResourceStream receives null and throws. The catch at the end of this
                // block then skips every later assignment in the block, but the prerequisite
                // checks after it still run.
                this.BackgroundImage = System.Drawing.Image.FromStream(assembly.GetManifestResourceStream(rm.GetString("L0001", culture)));//加载界面背景图片
                Test1.Image = System.Drawing.Image.FromStream(assembly.GetManifestResourceStream(rm.GetString("L0002", culture)));//加载测试图片
                BtConfirm.Image = System.Drawing.Image.FromStream(assembly.GetManifestResourceStream(rm.GetString("L0003", culture)));//加载确认图片
                button1.Image = System.Drawing.Image.FromStream(assembly.GetManifestResourceStream(rm.GetString("L0004", culture)));//加载确认图片

                //初始化界面信息
                this.Text = rm.GetString("L0158", culture);
                label1.Text = rm.GetString("L0005", culture);
                label2.Text = rm.GetString("L0006", culture);
                label5.Text = rm.GetString("L0007", culture);
                label3.Text = rm.GetString("L0008", culture);
                label4.Text = rm.GetString("L0009", culture);
                label10.Text = rm.GetString("L0010", culture);
                checkBoxSSL.Text = rm.GetString("L0011", culture);
                radioButtonNorreZoCert.Text = rm.GetString("L0012", culture);
                radioButtonUserCert.Text = rm.GetString("L0013", culture);
                comboBox1.Items.Add(rm.GetString("L0014", culture));
                comboBox1.Items.Add(rm.GetString("L0015", culture));
                comboBox1.Items.Add(rm.GetString("L0016", culture));
                label6.Text = rm.GetString("L0017", culture);
                panelAgentType07_LB_Report.Image = System.Drawing.Image.FromStream(assembly.GetManifestResourceStream(rm.GetString("L0116", culture)));
                panelAgentType07_LB_DataPro.Image = System.Drawing.Image.FromStream(assembly.GetManifestResourceStream(rm.GetString("L0018", culture)));
                panelAgentType07_LB_Compliance.Image = System.Drawing.Image.FromStream(assembly.GetManifestResourceStream(rm.GetString("L0019", culture)));
                label7.Image = System.Drawing.Image.FromStream(assembly.GetManifestResourceStream(rm.GetString("L0020", culture)));
                panelAgentType07_LB_Migration.Image = System.Drawing.Image.FromStream(assembly.GetManifestResourceStream(rm.GetString("L0021", culture)));
                panelAgentType07_LB_Storage.Image = System.Drawing.Image.FromStream(assembly.GetManifestResourceStream(rm.GetString("L0117", culture)));
                ComplianceArchiver.Text = rm.GetString("L0022", culture);
                Auditor.Text = rm.GetString("L0023", culture);
                CheckBoxItem.Text = rm.GetString("L0024", culture);
                SPDRControl.Text = rm.GetString("L0025", culture);
                SPDRMember.Text = rm.GetString("L0026", culture);
                SQLAgent.Text = rm.GetString("L0027", culture);
                SyncAgent.Text = rm.GetString("L0028", culture);
                FileMigrator.Text = rm.GetString("L0029", culture);
                SPMigration.Text = rm.GetString("L0030", culture);
                PFMigration.Text = rm.GetString("L0032", culture);
                eRoomagent.Text = rm.GetString("L0033", culture);
                MOSSagent.Text = rm.GetString("L0034", culture);
                MigrationLotusAgent.Text = rm.GetString("L0035", culture);
                MigrationMossAgent.Text = rm.GetString("L0036", culture);
                CheckBoxTopology.Text = rm.GetString("L0037", culture);
                ContentManager.Text = rm.GetString("L0038", culture);
                DeploymentManager.Text = rm.GetString("L0039", culture);
                SMSAgent.Text = rm.GetString("L0040", culture);
                Archiver.Text = rm.GetString("L0041", culture);
                eDiscovery.Text = rm.GetString("L0107", culture);
                IsWebService.Text = rm.GetString("L0086", culture);
                
                LivelinkMigrationLiveLinkAget.Text = rm.GetString("L0105", culture);
                LivelinkMigrationMossAgent.Text = rm.GetString("L0106", culture);

                EMCforEMCDoc.Text = rm.GetString("L0134", culture);
                EMCforSP2007Agent.Text = rm.GetString("L0135", culture);


                // All six "select all" boxes share the L0111 caption.
                cbRCSelectAll.Text = rm.GetString("L0111", culture);
                cbComplianceSelectAll.Text = rm.GetString("L0111", culture);
                cbMigrationSelectAll.Text = rm.GetString("L0111", culture);
                cbPanelDataProSelectAll.Text = rm.GetString("L0111", culture);
                cbAdminSelectAll.Text = rm.GetString("L0111", culture);
                cbStorageSeletAll.Text = rm.GetString("L0111", culture);

                panelAgentType07_CB_ReportCenter.Text = rm.GetString("L0112", culture);
                SiteBinAgent.Text = rm.GetString("L0113", culture);
                panelAgentConfig07_CB_IsIPv6.Text = rm.GetString("L0114", culture);
                ExtenderAgent.Text = rm.GetString("L0118", culture);
                ConnectorAgent.Text = rm.GetString("L0119", culture);
                FileshareAgent.Text = rm.GetString("L0121", culture);
                MultimediaAgent.Text = rm.GetString("L0122", culture);
                Configure.Image = System.Drawing.Image.FromStream(assembly.GetManifestResourceStream(rm.GetString("L0115", culture)));

                //IIS
                CB_RC_DownloadRanking.Text = rm.GetString("L0159", culture);
                CB_RC_SilverlightMIME.Text = rm.GetString("L0160", culture);


                // With FlagSP10 set, the captions are rewritten from "2007" to "2010". A caption
                // without "2007" is left unchanged by Replace.
                if (FlagSP10)
                {
                    CheckBoxItem.Text = rm.GetString("L0024", culture).Replace("2007", "2010");
                    SiteBinAgent.Text = rm.GetString("L0113", culture).Replace("2007", "2010");
                    PFMigration.Text = rm.GetString("L0032", culture).Replace("2007", "2010");
                    MOSSagent.Text = rm.GetString("L0034", culture).Replace("2007", "2010");
                    MigrationMossAgent.Text = rm.GetString("L0036", culture).Replace("2007", "2010");
                    LivelinkMigrationMossAgent.Text = rm.GetString("L0106", culture).Replace("2007", "2010");
                    EMCforSP2007Agent.Text = rm.GetString("L0135", culture).Replace("2007", "2010");
                }

                // FlagSP07 is tested first, so if both flags are set, label6 gets the L0154
                // suffix. With neither flag set, it gets the bare L0017 text.
                if (FlagSP07)
                {
                    label6.Text = rm.GetString("L0017", culture) + rm.GetString("L0154", culture);
                }
                else if (FlagSP10)
                {
                    label6.Text = rm.GetString("L0017", culture) + rm.GetString("L0155", culture);
                }
                else
                {
                    label6.Text = rm.GetString("L0017", culture);
                }
            }
            catch (Exception ex)
            {
                myLog.Error(log.GetString("L0002", culture), ex);
            }

            // Each of these agents is unchecked and then disabled when its prerequisite is not
            // found, so the user cannot select it.
            if (!AveAgentCheck.HasHASQLAgent())
            {
                SQLAgent.Checked = false;
                SQLAgent.Enabled = false;
            }

            if (!AveAgentCheck.HasNotes())
            {
                MigrationLotusAgent.Checked = false;
                MigrationLotusAgent.Enabled = false;
            }

            if (!AveAgentCheck.HasEMCDocumentum())
            {
                EMCforEMCDoc.Checked = false;
                EMCforEMCDoc.Enabled = false;
            }

            if (!AveAgentCheck.HasErom())
            {
                eRoomagent.Checked = false;
                eRoomagent.Enabled = false;
            }

            // Only Enabled is cleared here. A box checked before this point keeps its Checked
            // state.
            if (FlagSP00)
            {
                CheckBoxTopology.Enabled = false;
                SMSAgent.Enabled = false;
                CheckBoxItem.Enabled = false;
                Archiver.Enabled = false;
                MigrationMossAgent.Enabled = false;
                SPDRControl.Enabled = false;
                SyncAgent.Enabled = false;
                ComplianceArchiver.Enabled = false;
                Auditor.Enabled = false;
                SPMigration.Enabled = false;
                MOSSagent.Enabled = false;
                PFMigration.Enabled = false;
                ContentManager.Enabled = false;
                DeploymentManager.Enabled = false;
                LivelinkMigrationMossAgent.Enabled = false;
                SiteBinAgent.Enabled = false;
                panelAgentType07_CB_ReportCenter.Enabled = false;
                eDiscovery.Enabled = false;

                ExtenderAgent.Enabled = false;
                ConnectorAgent.Enabled = false;
                FileshareAgent.Enabled = false;
                MultimediaAgent.Enabled = false;

                EMCforSP2007Agent.Enabled = false;
            }

            // 加入parameter.xml读取，初始化控件部分
            System.Xml.XmlNode rootNodeenv_CFG;
            // The node is read once and shared by the three Load* calls that take it.
            // LoadWebService, LoadArchiverPort and LoadArvhiverSearch take no arguments.
            rootNodeenv_CFG = GetParameter.ReadVCEnv();

            //加载网络通讯相关数据
            LoadSecurityCommunication(rootNodeenv_CFG);

            LoadAgentType(rootNodeenv_CFG);

            LoadCommonInfo(rootNodeenv_CFG);

            LoadWebService();
            //加载RC相关数据
            LoadRCConfig(rootNodeenv_CFG);

            //加载服务的端口等信息
            LoadArchiverPort();

            //加载搜索功能的参数
            LoadArvhiverSearch();
            // Runs last, after every Load* call has set the check boxes from saved settings.
            DefaultSelectAll();
        }

        /// <summary>
        /// 确认按钮事件 ： 检测信息，保存vcenv.cfg文件等信息
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void BtConfirm_Click(object sender, System.EventArgs e)
        {
            //检查单侧环境的信息
            CheckInfo();

            //检查服务器和client的SSL的一致性
            CheckServerAndSSL();

            //配置RBS服务
            ConfigRBS();

            //调用上传MOSS信息的方法
            SendMossInfo();

            //保存启动网络通讯环境的变量
            SaveSecurityCommunication();

            //保存启动Vault Client环境的变量
            SaveVCEnvCFG();

            //修改RC服务的配置文件
            ConfigRCConfig();

            //修改SP系统若干文件的值
            UpdateSPSystemFile();

            //配置Archiver、Extender、Connector、FileShare、 Multimedia、SiteBin等文件
            RegisterArchiverPort();

            //配置Report center的IIS
            ConfigIISLogForReportCenter();

            //配置Report Center相关参数
            ConfigReportCenter();

            //对应agent的DLL的配置文件修改
            ConfigLivelinkMigrationMossAgent();
            // This method inspects no return values. After CheckInfo and CheckServerAndSSL, each
            // later step runs in the order written unless one of the calls throws.
            ConfigLotusMigrationMossAgent();
            ConfigFileMigrator();
            ConfigConnectorAgent();
            ConfigDsofileForFileMigrator();
            ConfigDsofileForConnectorAgent();
            ConfigArchiver();
            ConfigSiteBinAgent();
            ConfigExtenderAgent();
            ConfigAuditor();
            ConfigWebService();
            ConfigBlobCom();

            // Comes after every file and configuration change above.
            ReStartIIS();

            DeleteInsharepointSearch();

            // The finish dialog is modal, so the form closes only after the user dismisses it.
            Form2 finishForm = new Form2();
            finishForm.ShowDialog();
            this.Close();
        }

        /// <summary>
        /// Keeps the web service option exclusive with SSL and installs or removes the web service
        /// files whenever the box changes.
        /// </summary>
        private void IsWebService_CheckedChanged(object sender, System.EventArgs e)
        {
            if (IsWebService.Checked)
            {
                // Clearing SSL fires checkBoxSSL_CheckedChanged, which disables and unchecks both
                // certificate radio buttons.
                checkBoxSSL.Checked = false;
                // The Configure button is visible only while the web service option is checked.
                this.Configure.Visible = true;
            }
            else
            {
                this.Configure.Visible = false;
            }
            // The install path runs only when hasWebService is false and the box is checked. Every
            // other case goes to the removal path in the else branch.
            if (!hasWebService && IsWebService.Checked)
            {
                //GAC注册
                AveService.InstallGACDll("NorreZoWebService", GetParameter.getpath(), myLog);

                //移动ASMX文件到正确的位置上
                try
                {
                    //文件移动
                    if (FlagSP10)
                    {
                        // Both branches copy the same asmx into the site's ISAPI folder and
                        // overwrite any existing copy. If the source file is missing, nothing is
                        // copied and nothing is logged.
                        if (File.Exists(GetParameter.getpath() + "bin\\Replicator\\NorreZoWebService.asmx"))
                        {
                            File.Copy(GetParameter.getpath() + "bin\\Replicator\\NorreZoWebService.asmx",
                                GetParameter.GetWebSitePhysicalPath() + "ISAPI\\NorreZoWebService.asmx", true);
                            myLog.Info(log.GetString("L0080", culture));
                        }
                    }
                    else
                    {
                        if (File.Exists(GetParameter.getpath() + "bin\\Replicator\\NorreZoWebService.asmx"))
                        {
                            File.Copy(GetParameter.getpath() + "bin\\Replicator\\NorreZoWebService.asmx",
                                GetParameter.GetWebSitePhysicalPath() + "ISAPI\\NorreZoWebService.asmx", true);
                            myLog.Info(log.GetString("L0080", culture));
                        }
                    }
               
                }
                catch (Exception ex)
                {
                    myLog.Error(log.GetString("L0031", culture), ex);
                }

                //添加文件:DocAveeDiscoveryBDCItemVersionService.asmx
                try
                {
                    // Has its own try block, so a failed ISAPI copy above does not stop this copy
                    // into TEMPLATE\LAYOUTS.
                    if (File.Exists(GetParameter.getpath() 
                        + "bin\\eDiscovery\\DocAveeDiscoveryBDCItemVersionService.asmx"))
                    {
                        File.Copy(GetParameter.getpath() 
                            + "bin\\eDiscovery\\DocAveeDiscoveryBDCItemVersionService.asmx",
                            GetParameter.GetWebSitePhysicalPath() + "TEMPLATE\\LAYOUTS\\DocAveeDiscoveryBDCItemVersionService.asmx", true);
                        myLog.Info(log.GetString("L0076", culture));
                    }
                }
                catch (Exception ex)
                {
                    myLog.Error(log.GetString("L0077", culture), ex);
                }
            }
            else
            {
                //GAC反注册
                AveService.UninstallGACDll("NorreZoWebService", GetParameter.getpath(), myLog);

                //删除asmx文件
                try
                {
                    // hasWebService is reset only when the asmx actually existed and was deleted.
                    if (File.Exists(GetParameter.GetWebSitePhysicalPath() + "ISAPI\\NorreZoWebService.asmx"))
                    {
                        File.Delete(GetParameter.GetWebSitePhysicalPath() + "ISAPI\\NorreZoWebService.asmx");
                        myLog.Info(log.GetString("L0081",culture));
                        hasWebService = false;
                    }
                }
                catch (Exception ex)
                {
                    myLog.Error(log.GetString("L0032", culture), ex);
                }

                //删除文件:DocAveeDiscoveryBDCItemVersionService.asmx
                try
                {
                    if (File.Exists(GetParameter.GetWebSitePhysicalPath() + "TEMPLATE\\LAYOUTS\\DocAveeDiscoveryBDCItemVersionService.asmx"))
                    {
                        File.Delete(GetParameter.GetWebSitePhysicalPath() + "TEMPLATE\\LAYOUTS\\DocAveeDiscoveryBDCItemVersionService.asmx");
                        
                        myLog.Info (log.GetString("L0078", culture));
                    }
                }
                catch (Exception ex)
                {
                    myLog.Error(log.GetString("L0079", culture), ex);
                }

                //卸载dll文件
                try
                {
                    // eDisDllPath is a static field set through WebServiceForm. An empty path
                    // skips the deletion.
                    if (WebServiceForm.eDisDllPath != "" && File.Exists(WebServiceForm.eDisDllPath + "\\DocAveeDiscoveryBDCItemVersionService.dll"))
                    {
                        File.Delete(WebServiceForm.eDisDllPath + "\\DocAveeDiscoveryBDCItemVersionService.dll");
                        
                        myLog.Info(log.GetString("L0084", culture));
                    }
                }
                catch (Exception ex)
                {
                    myLog.Error(log.GetString("L0085", culture), ex);
                }

                try
                {
                    // Both runtime DLLs must exist for either one to be deleted. If only one is
                    // present, both are left in place.
                    if (WebServiceForm.eDisDllPath != "" && File.Exists(WebServiceForm.eDisDllPath + "\\EmRuntime_X86.dll")
                        && File.Exists(WebServiceForm.eDisDllPath + "\\EmRuntime_X64.dll"))
                    {
                        File.Delete(WebServiceForm.eDisDllPath + "\\EmRuntime_X86.dll");
                        File.Delete(WebServiceForm.eDisDllPath + "\\EmRuntime_X64.dll");

                        myLog.Info(log.GetString("L0088", culture));
                    }
                }
                catch (Exception ex)
                {
                    myLog.Error(log.GetString("L0089", culture), ex);
                }
            }
        }

        /// <summary>
        /// Installs the web service into the GAC and copies its asmx into ISAPI, overwriting any
        /// existing copy. It does not touch hasWebService or the eDiscovery files.
        /// </summary>
        private void addWebServiceAsmxFile()
        {
            //GAC注册
            AveService.InstallGACDll("NorreZoWebService", GetParameter.getpath(), myLog);

            //移动ASMX文件到正确的位置上
            try
            {
                //文件移动
                if (File.Exists(GetParameter.getpath() + "\\bin\\Replicator\\NorreZoWebService.asmx"))
                {
                    File.Copy(GetParameter.getpath() + "\\bin\\Replicator\\NorreZoWebService.asmx",
                        GetParameter.GetWebSitePhysicalPath() + "ISAPI\\NorreZoWebService.asmx", true);
                }
            }
            catch (Exception ex)
            {
                myLog.Error(log.GetString("L0031", culture), ex);
            }
        }

        /// <summary>
        /// Uninstalls the web service from the GAC and removes its asmx. hasWebService is cleared
        /// only when the file existed and was deleted.
        /// </summary>
        private void deleteWebServiceAsmxFile()
        {
            //GAC反注册
            AveService.UninstallGACDll("NorreZoWebService", GetParameter.getpath(), myLog);

            //删除asmx文件
            try
            {
                if (File.Exists(GetParameter.GetWebSitePhysicalPath() + "ISAPI\\NorreZoWebService.asmx"))
                {
                    File.Delete(GetParameter.GetWebSitePhysicalPath() + "ISAPI\\NorreZoWebService.asmx");
                    hasWebService = false;
                }
            }
            catch (Exception ex)
            {
                myLog.Error(log.GetString("L0032", culture), ex);
            }
        }

        /// <summary>
        /// Adds or removes the web service asmx according to hasWebServicePhysicalFile and then
        /// closes the form.
        /// </summary>
        private void button1_Click(object sender, System.EventArgs e)
        {
            try
            {
                // Any exception from either path is swallowed by the empty catch, so the Close
                // below always runs.
                if (hasWebServicePhysicalFile)
                {
                    addWebServiceAsmxFile();
                }
                else if (!hasWebServicePhysicalFile)
                {
                    deleteWebServiceAsmxFile();
                }
            }
            catch { };

            this.Close();
        }

        /// <summary>
        /// Test button handler. Each failed check shows an error, focuses the offending box and
        /// returns before any thread is started.
        /// </summary>
        private void button2_Click(object sender, System.EventArgs e)
        {
            #region 检测是否有问题
            if (TBServerName.Text == "")
            {
                ErrorForm errorForm = new ErrorForm();
                errorForm.ErrorForm_LB_ErrorMessage.Text = rm.GetString("L0051", culture);
                errorForm.ShowDialog();
                TBServerName.Focus();
                return;
            }

            // The port checks apply only while the port box is enabled.
            if (TBServerPort.Enabled == true)
            {
                if (TBServerPort.Text.ToString() == "")///服务器端口为空
                {
                    ErrorForm errorForm = new ErrorForm();
                    errorForm.ErrorForm_LB_ErrorMessage.Text = rm.GetString("L0054", culture);
                    errorForm.ShowDialog();
                    TBServerPort.Focus();
                    return;
                }

                // The digit check runs before the conversion below, so a value such as "80a" is
                // rejected with L0055.
                if ((AveCommonCheck.IsNum(TBServerPort.Text.Trim().ToString()) == false))///服务器端口为数字
                {
                    ErrorForm errorForm = new ErrorForm();
                    errorForm.ErrorForm_LB_ErrorMessage.Text = rm.GetString("L0055", culture);
                    errorForm.ShowDialog();
                    TBServerPort.Focus();
                    return;
                }

                // Valid ports are 1 through 65535. For example, "0" or "70000" shows L0055, while
                // "8080" passes.
                if (Convert.ToInt32(TBServerPort.Text.Trim().ToString()) < 1 || Convert.ToInt32(TBServerPort.Text.Trim()) > 65535)
                {
                    ErrorForm errorForm = new ErrorForm();
                    errorForm.ErrorForm_LB_ErrorMessage.Text = rm.GetString("L0055", culture);
                    errorForm.ShowDialog();
                    TBServerPort.Focus();
                    return;
                }
            }

            // The client checks mirror the server checks, using the L0053, L0056 and L0057
            // messages.
            if (TBClientFullName.Text == "")
            {
                errorForm.ErrorForm_LB_ErrorMessage.Text = rm.GetString("L0053", culture);
                errorForm.ShowDialog();
                TBClientFullName.Focus();
                return;
            }

            if (TBClientPort.Enabled == true)
            {
                if (TBClientPort.Text.ToString() == "")///客户端端口为空
                {
                    errorForm.ErrorForm_LB_ErrorMessage.Text = rm.GetString("L0056", culture);
                    errorForm.ShowDialog();
                    TBClientPort.Focus();
                    return;
                }

                if ((AveCommonCheck.IsNum(TBClientPort.Text.Trim().ToString()) == false))///客户端端口为数字
                {
                    errorForm.ErrorForm_LB_ErrorMessage.Text = rm.GetString("L0057", culture);
                    errorForm.ShowDialog();
                    TBClientPort.Focus();
                    return;
                }

                if (Convert.ToInt32(TBClientPort.Text.Trim().ToString()) < 1 || Convert.ToInt32(TBClientPort.Text.Trim()) > 65535)
                {
                    errorForm.ErrorForm_LB_ErrorMessage.Text = rm.GetString("L0057", culture);
                    errorForm.ShowDialog();
                    TBClientPort.Focus();
                    return;
                }
            }
            #endregion

            //加载图片
            loadpic = new Thread(new ThreadStart(loadPic));
            // Background threads do not keep the process alive after the window closes. loadpic
            // only shows the progress picture, while the second thread runs the connection probe.
            loadpic.IsBackground = true;
            loadpic.Start();

            //按钮测试
            Thread testServer = new Thread(new ThreadStart(TestFuction));
            testServer.IsBackground = true;
            testServer.Start();
        }

        //按钮测试
        private void TestFuction()
        {
            // The SSL, web service and IPv6 boxes are disabled while the probe runs. They are
            // re-enabled on success or after the error dialog.
            SetCheckBoxEnable(false, checkBoxSSL);
            SetCheckBoxEnable(false, IsWebService);
            SetCheckBoxEnable(false, panelAgentConfig07_CB_IsIPv6);

            // rs stays "ok" unless a probe result mismatches. Only a changed rs triggers the error
            // dialog at the end.
            SSLSocketMode mode = SSLSocketMode.NoneSocket;
            String rs = "ok";

            if (!checkBoxSSL.Checked)
            {
                // The port texts are parsed again here. The probe returns a mode that is compared
                // with the mode expected for the current settings.
                mode = CheckSocket.CheckDefaultSocket(TBServerName.Text, Int32.Parse(TBServerPort.Text), TBClientFullName.Text, Int32.Parse(TBClientPort.Text));
                // On a match, the progress picture is hidden, the first status picture is shown,
                // the check boxes are re-enabled, and the return skips the error dialog.
                if (mode == SSLSocketMode.DefaultSocket)
                {
                    SetPicVisible(false, pictureBoxtest);
                    SetPicVisible(true, panelAgentConfig07_pictureBox1);
                    SetPicVisible(false, panelAgentConfig07_pictureBox2);
                    SetCheckBoxEnable(true, checkBoxSSL);
                    SetCheckBoxEnable(true, IsWebService);
                    SetCheckBoxEnable(true, panelAgentConfig07_CB_IsIPv6);
                    return;
                }
                else
                {
                    SetPicVisible(false, pictureBoxtest);
                    SetPicVisible(false, panelAgentConfig07_pictureBox1);
                    SetPicVisible(true, panelAgentConfig07_pictureBox2);
                    // The message names what was found instead. For example, UnknownSocket maps to
                    // L0080. These keys come from rm, not log, so they are not the log messages
                    // with the same numbers.
                    switch (mode)
                    {
                        case SSLSocketMode.NoneSocket: rs = rm.GetString("L0079", culture); break;
                        case SSLSocketMode.UnknownSocket: rs = rm.GetString("L0080", culture); break;
                        default: 
                            rs = rm.GetString("L0081", culture);
                            break;
                    }
                }
            }
            else
            {
                // When neither radio button is checked, no probe runs and rs stays "ok", so no
                // dialog appears.
                if (radioButtonNorreZoCert.Checked)
                {
                    // The built-in certificate is read from data/norrezo.pfx under the install
                    // path.
                    mode = CheckSocket.CheckNorreZoSSL(TBServerName.Text, Int32.Parse(TBServerPort.Text), TBClientFullName.Text, Int32.Parse(TBClientPort.Text), GetParameter.getpath() + "/data/norrezo.pfx", "PFX_PASSWORD_PLACEHOLDER");
                    if (mode == SSLSocketMode.NorreZoSSL)
                    {
                        SetPicVisible(false, pictureBoxtest);
                        SetPicVisible(true, panelAgentConfig07_pictureBox1);
                        SetPicVisible(false, panelAgentConfig07_pictureBox2);
                        SetCheckBoxEnable(true, checkBoxSSL);
                        SetCheckBoxEnable(true, IsWebService);
                        SetCheckBoxEnable(true, panelAgentConfig07_CB_IsIPv6);
                        return;
                    }
                    else
                    {
                        SetPicVisible(false, pictureBoxtest);
                        SetPicVisible(false, panelAgentConfig07_pictureBox1);
                        SetPicVisible(true, panelAgentConfig07_pictureBox2);
                        // The message tells the user which mode the server answered with. For
                        // example, DefaultSocket maps to L0082, meaning the server is not using
                        // SSL.
                        switch (mode)
                        {
                            case SSLSocketMode.NoneSocket: rs = rm.GetString("L0079", culture); break;
                            case SSLSocketMode.DefaultSocket: rs = rm.GetString("L0082", culture); break;
                            case SSLSocketMode.UserSSL: rs = rm.GetString("L0083", culture); break;
                            default: 
                                rs = rm.GetString("L0081", culture);
                                break;
                        }
                    }
                }
                else if (radioButtonUserCert.Checked)
                {
                    // Reads data/server.cer, the file that radioButtonUserCert_CheckedChanged
                    // exports when a certificate is chosen.
                    mode = CheckSocket.CheckUserSSL(TBServerName.Text, Int32.Parse(TBServerPort.Text), TBClientFullName.Text, Int32.Parse(TBClientPort.Text), GetParameter.getpath() + "/data/server.cer");
                    if (mode == SSLSocketMode.UserSSL)
                    {
                        SetPicVisible(false, pictureBoxtest);
                        SetPicVisible(true, panelAgentConfig07_pictureBox1);
                        SetPicVisible(false, panelAgentConfig07_pictureBox2);
                        SetCheckBoxEnable(true, checkBoxSSL);
                        SetCheckBoxEnable(true, IsWebService);
                        SetCheckBoxEnable(true, panelAgentConfig07_CB_IsIPv6);
                        return;
                    }
                    else
                    {
                        SetPicVisible(false, pictureBoxtest);
                        SetPicVisible(false, panelAgentConfig07_pictureBox1);
                        SetPicVisible(true, panelAgentConfig07_pictureBox2);
                        switch (mode)
                        {
                            case SSLSocketMode.NoneSocket: rs = rm.GetString("L0079", culture); break;
                            case SSLSocketMode.DefaultSocket: rs = rm.GetString("L0082", culture); break;
                            case SSLSocketMode.NorreZoSSL: rs = rm.GetString("L0084", culture); break;
                            default:
                                rs = rm.GetString("L0081", culture);
                                break;
                        }
                    }
                }
            }
            // The error dialog is shown modally from this background thread and disposed, and then
            // the three check boxes are re-enabled.
            if (rs != "ok")
            {
                ErrorForm errorForm = new ErrorForm();
                errorForm.ErrorForm_LB_ErrorMessage.Text = rs;
                errorForm.ShowDialog();
                errorForm.Dispose();
                SetCheckBoxEnable(true, checkBoxSSL);
                SetCheckBoxEnable(true, IsWebService);
                SetCheckBoxEnable(true, panelAgentConfig07_CB_IsIPv6);
            }
        }

        /// <summary>
        /// Runs on its own thread, so the call goes through SetPicVisible's BeginInvoke path.
        /// </summary>
        private void loadPic()
        {
            SetPicVisible(true, pictureBoxtest);
        }

        /// <summary>
        /// Callable from any thread. Off the UI thread, InvokeRequired is true and BeginInvoke
        /// reposts this same method with the same arguments; on the UI thread, the second call sets
        /// Visible directly.
        /// </summary>
        private void SetPicVisible(bool en, PictureBox pb)
        {
            if (pb.InvokeRequired)
            {
                PictureBoxVisibleSet ba = new PictureBoxVisibleSet(SetPicVisible);
                // BeginInvoke does not wait, so the calling thread continues before the picture
                // actually changes.
                pb.BeginInvoke(ba, en, pb);
            }
            else
            {
                pb.Visible = en;
            }
        }

        /// <summary>
        /// Same marshalling pattern as SetPicVisible, applied to a check box's Enabled state.
        /// </summary>
        private void SetCheckBoxEnable(bool en, CheckBox cb)
        {
            if (cb.InvokeRequired)
            {
                CheckBoxEnableSet ce = new CheckBoxEnableSet(SetCheckBoxEnable);
                cb.BeginInvoke(ce, en, cb);
            }
            else
            {
                cb.Enabled = en;
            }
        }

        /// <summary>
        /// The ArchiverPort box is enabled while any one of Archiver, ExtenderAgent or
        /// ConnectorAgent is checked.
        /// </summary>
        private void Archiver_CheckedChanged(object sender, System.EventArgs e)
        {
            if ((Archiver.Checked == true) || (ExtenderAgent.Checked == true) || (ConnectorAgent.Checked == true))
            {
                ArchiverPort.Enabled = true;
            }
            else
            {
                ArchiverPort.Enabled = false;
            }
        }

        /// <summary>
        /// Decides the ArchiverPort box's state from ExtenderAgent alone.
        /// </summary>
        private void Extender_CheckedChanged(object sender, System.EventArgs e)
        {
            if (ExtenderAgent.Checked)
            {
                ArchiverPort.Enabled = true;
            }
            else
            {
                ArchiverPort.Enabled = false;
            }
        }

        /// <summary>
        /// Drags the window with the left mouse button. The first event records an anchor point
        /// relative to the form, and later events move the form by the cursor's offset from that
        /// anchor.
        /// </summary>
        private void Form1_MouseMove(object sender, System.Windows.Forms.MouseEventArgs e)
        {
            if (e.Button == MouseButtons.Left)
            {
                // Example: the press records (100,50). The next event at (110,55) moves the form
                // by (+10,+5). Because the coordinates are relative to the form, the cursor sits
                // near the anchor again afterwards.
                if (isFirst)
                {
                    prevLeftClick = new Point(e.X, e.Y);
                    isFirst = false;
                }
                else
                {
                    if (toBlock == false)
                    {
                        this.Location =
                            new Point(this.Location.X + e.X - prevLeftClick.X,
                            this.Location.Y + e.Y - prevLeftClick.Y);
                    }
                    // toBlock flips on every event, so the window moves only on every other
                    // mouse-move event.
                    toBlock = !toBlock;
                }
            }
            else
            {
                // Releasing the button resets isFirst, so the next drag records a fresh anchor.
                isFirst = true;
            }
        }

        /// <summary>
        /// Each tab handler sets the header image and shows exactly one of the six agent panels,
        /// hiding the other five.
        /// </summary>
        private void panelAgentType07_LB_Report_Click(object sender, EventArgs e)
        {
            // The resource name is a literal here, not read from rm as in Form1_Load. A wrong name
            // makes FromStream throw, and this handler does not catch it.
            panelAgentType07_Panel_TabName.BackgroundImage = System.Drawing.Image.FromStream(
                assembly.GetManifestResourceStream("ConfigVaultClient.Pics.BK_ReportCenter.bmp"));
            panelAgentType07_PanelReportCenter.Visible = true;
            panelAgentType07_PanelDataPro.Visible = false;
            panelAgentType07_PanelCompliance.Visible = false;
            panelAgentType07_PanelMigration.Visible = false;
            panelAgentType07_PanelAdmin.Visible = false;
            panelAgentType07_PanelStorage.Visible = false;
        }

        private void panelAgentType07_LB_DataPro_Click(object sender, EventArgs e)
        {
            panelAgentType07_Panel_TabName.BackgroundImage = System.Drawing.Image.FromStream(
                assembly.GetManifestResourceStream("ConfigVaultClient.Pics.BK_DataProtection.bmp"));

            panelAgentType07_PanelReportCenter.Visible = false;
            panelAgentType07_PanelDataPro.Visible = true;
            panelAgentType07_PanelCompliance.Visible = false;
            panelAgentType07_PanelMigration.Visible = false;
            panelAgentType07_PanelAdmin.Visible = false;
            panelAgentType07_PanelStorage.Visible = false;
        }

        private void panelAgentType07_LB_Compliance_Click(object sender, EventArgs e)
        {
            panelAgentType07_Panel_TabName.BackgroundImage = System.Drawing.Image.FromStream(
                assembly.GetManifestResourceStream("ConfigVaultClient.Pics.BK_Compliance.bmp"));

            panelAgentType07_PanelReportCenter.Visible = false;
            panelAgentType07_PanelDataPro.Visible = false;
            panelAgentType07_PanelCompliance.Visible = true;
            panelAgentType07_PanelMigration.Visible = false;
            panelAgentType07_PanelAdmin.Visible = false;
            panelAgentType07_PanelStorage.Visible = false;
        }

        private void panelAgentType07_LB_Admin_Click(object sender, EventArgs e)
        {
            panelAgentType07_Panel_TabName.BackgroundImage = System.Drawing.Image.FromStream(
                assembly.GetManifestResourceStream("ConfigVaultClient.Pics.BK_Administration.bmp"));

            panelAgentType07_PanelReportCenter.Visible = false;
            panelAgentType07_PanelDataPro.Visible = false;
            panelAgentType07_PanelCompliance.Visible = false;
            panelAgentType07_PanelMigration.Visible = false;
            panelAgentType07_PanelAdmin.Visible = true;
            panelAgentType07_PanelStorage.Visible = false;
        }

        private void panelAgentType07_LB_Migration_Click(object sender, EventArgs e)
        {
            panelAgentType07_Panel_TabName.BackgroundImage = System.Drawing.Image.FromStream(
                assembly.GetManifestResourceStream("ConfigVaultClient.Pics.BK_Migration.bmp"));

            panelAgentType07_PanelReportCenter.Visible = false;
            panelAgentType07_PanelDataPro.Visible = false;
            panelAgentType07_PanelCompliance.Visible = false;
            panelAgentType07_PanelMigration.Visible = true;
            panelAgentType07_PanelAdmin.Visible = false;
            panelAgentType07_PanelStorage.Visible = false;
        }

        private void buttonClose_Click(object sender, EventArgs e)
        {
            Close();
        }

        /// <summary>
        /// Minimizes the window.
        /// </summary>
        private void buttonMini_Click(object sender, EventArgs e)
        {
            WindowState = FormWindowState.Minimized;
        }

        /// <summary>
        /// Turning SSL on clears the web service option and offers the two certificate choices.
        /// Turning it off disables and clears them.
        /// </summary>
        private void checkBoxSSL_CheckedChanged(object sender, EventArgs e)
        {
            if (checkBoxSSL.Checked)
            {
                // If the web service box was checked, its CheckedChanged handler fires and, since
                // the box is now unchecked, runs its removal path.
                IsWebService.Checked = false;
                WarningForm wf = new WarningForm();
                wf.ErrorForm_LB_ErrorMessage.Text = rm.GetString("L0074", culture);
                wf.ShowDialog();
                // The built-in certificate is selected by default each time SSL is switched on.
                radioButtonNorreZoCert.Enabled = true;
                radioButtonNorreZoCert.Checked = true;
                radioButtonUserCert.Enabled = true;
            }
            else
            {
                // Unchecking radioButtonUserCert fires its handler, which disables comboBox1.
                radioButtonNorreZoCert.Enabled = false;
                radioButtonNorreZoCert.Checked = false;
                radioButtonUserCert.Enabled = false;
                radioButtonUserCert.Checked = false;
            }
        }

        private void checkBoxSSL_MouseClick(object sender, MouseEventArgs e)
        {
        }

        /// <summary>
        /// Choosing the user certificate lets the user pick a local machine certificate and exports
        /// it for the SSL probe.
        /// </summary>
        private void radioButtonUserCert_CheckedChanged(object sender, EventArgs e)
        {
            if (radioButtonUserCert.Checked)
            {
                comboBox1.Enabled = true;
                // While UserCertificate is true, the picker is skipped once. The flag is cleared
                // below either way, so the next selection prompts again.
                if (!UserCertificate)
                {
                    // Handle is passed as the window handle for the certificate picker.
                    X509Certificate2 cert = CertificateUtil.GetLocalMachineCertificate(false, Handle);
                    if (cert == null)
                    {
                        // With no certificate chosen, selection falls back to the built-in
                        // certificate. Unchecking this radio re-enters the handler, which disables
                        // comboBox1.
                        radioButtonNorreZoCert.Checked = true;
                    }
                    else
                    {
                        // Writes data/server.cer under the install path, which CheckUserSSL reads
                        // in TestFuction.
                        CertificateUtil.ExportCertificate(cert, GetParameter.getpath() + "/data/server.cer", null);
                    }
                }
                UserCertificate = false;
            }
            else
            {
                comboBox1.Enabled = false;
            }
        }

        /// <summary>
        /// Shows a warning the first time Archiver is checked when hasArchiver is false, keeps the
        /// storage select-all box in step, and records that the Archiver choice changed.
        /// </summary>
        private void Archiver_CheckedChanged_2(object sender, EventArgs e)
        {
            if (Archiver.Checked)
            {
                if (!hasArchiver)
                {
                    try
                    {
                        ArchiverWarningForm archiverWarningForm;
                        archiverWarningForm = new ArchiverWarningForm();
                        // Any exception from the warning dialog is written to the console and
                        // otherwise ignored.
                        archiverWarningForm.ShowDialog();
                    }
                    catch (Exception ex)
                    {
                        Console.WriteLine(ex.ToString());
                    }
                }
                // If every box on the storage panel is now selected, the select-all box is checked
                // to match.
                if (IsSelectAll(panelAgentType07_PanelStorage, cbStorageSeletAll)) {
                    cbStorageSeletAll.Checked = true;
                }
                // A failed SharePoint version check unchecks Archiver. That change re-enters this
                // handler, which clears the select-all box.
                if (!AveAgentCheck.CheckSharepointVersion()) { Archiver.Checked = false; }
            }
            else
            {
                cbStorageSeletAll.Checked = false;
            }
            // Set on every change, whether the box was checked or unchecked.
            flagArchive = true;
        }

        /// <summary>
        /// Opens the web service settings dialog modally. A result of 0 in wsConfigOKorCancel
        /// unchecks IsWebService, which fires its removal path.
        /// </summary>
        private void Configure_Click(object sender, EventArgs e)
        {
            webserviceform = new WebServiceForm();
            webserviceform.ShowDialog();
            if (wsConfigOKorCancel == 0)
            {
                IsWebService.Checked = false;
            }
        }

    }
}

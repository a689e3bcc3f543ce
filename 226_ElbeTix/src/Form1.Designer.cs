using System.Windows.Forms;

namespace ElbeTix
{
    internal partial class Form1
    {
        /// <summary>
        /// Builds the borderless 621 x 690 window: the agent settings on top, the agent type tabs
        /// and their panels below. Texts and images are set in Form1_Load from the language resources.
        /// </summary>
        private void InitializeComponent()
        {
            this.buttonMini = new AveButton();
            this.buttonClose = new AveButton();
            this.label1 = new Label();
            this.TBServerName = new TextBox();
            this.label2 = new Label();
            this.TBServerPort = new TextBox();
            this.label5 = new Label();
            this.TBClientHostName = new TextBox();
            this.label3 = new Label();
            this.TBClientFullName = new TextBox();
            this.label4 = new Label();
            this.TBClientPort = new TextBox();
            this.label10 = new Label();
            this.ArchiverPort = new TextBox();
            this.checkBoxSSL = new AveCheckBox();
            this.radioButtonNorreZoCert = new AveRadioButton();
            this.radioButtonUserCert = new AveRadioButton();
            this.comboBox1 = new ComboBox();
            this.IsWebService = new AveCheckBox();
            this.Configure = new AveButton();
            this.panelAgentConfig07_CB_IsIPv6 = new AveCheckBox();
            this.Test1 = new AveButton();
            this.pictureBoxtest = new PictureBox();
            this.panelAgentConfig07_pictureBox1 = new PictureBox();
            this.panelAgentConfig07_pictureBox2 = new PictureBox();
            this.label6 = new Label();
            this.panelAgentType07_Panel_TabName = new Panel();
            this.panelAgentType07_LB_DataPro = new Label();
            this.panelAgentType07_LB_Report = new Label();
            this.panelAgentType07_LB_Compliance = new Label();
            this.label7 = new Label();
            this.panelAgentType07_LB_Migration = new Label();
            this.panelAgentType07_LB_Storage = new Label();
            this.panelAgentType07_PanelDataPro = new Panel();
            this.cbPanelDataProSelectAll = new AveCheckBox();
            this.CheckBoxItem = new AveCheckBox();
            this.SPDRControl = new AveCheckBox();
            this.SPDRMember = new AveCheckBox();
            this.SQLAgent = new AveCheckBox();
            this.SyncAgent = new AveCheckBox();
            this.SiteBinAgent = new AveCheckBox();
            this.panelAgentType07_PanelReportCenter = new Panel();
            this.cbRCSelectAll = new AveCheckBox();
            this.panelAgentType07_CB_ReportCenter = new AveCheckBox();
            this.CB_RC_DownloadRanking = new AveCheckBox();
            this.CB_RC_SilverlightMIME = new AveCheckBox();
            this.panelAgentType07_PanelCompliance = new Panel();
            this.cbComplianceSelectAll = new AveCheckBox();
            this.ComplianceArchiver = new AveCheckBox();
            this.Auditor = new AveCheckBox();
            this.eDiscovery = new AveCheckBox();
            this.panelAgentType07_PanelAdmin = new Panel();
            this.cbAdminSelectAll = new AveCheckBox();
            this.CheckBoxTopology = new AveCheckBox();
            this.ContentManager = new AveCheckBox();
            this.DeploymentManager = new AveCheckBox();
            this.SMSAgent = new AveCheckBox();
            this.panelAgentType07_PanelMigration = new Panel();
            this.cbMigrationSelectAll = new AveCheckBox();
            this.FileMigrator = new AveCheckBox();
            this.SPMigration = new AveCheckBox();
            this.PFMigration = new AveCheckBox();
            this.eRoomagent = new AveCheckBox();
            this.MOSSagent = new AveCheckBox();
            this.MigrationLotusAgent = new AveCheckBox();
            this.MigrationMossAgent = new AveCheckBox();
            this.LivelinkMigrationLiveLinkAget = new AveCheckBox();
            this.LivelinkMigrationMossAgent = new AveCheckBox();
            this.EMCforEMCDoc = new AveCheckBox();
            this.EMCforSP2007Agent = new AveCheckBox();
            this.panelAgentType07_PanelStorage = new Panel();
            this.cbStorageSeletAll = new AveCheckBox();
            this.Archiver = new AveCheckBox();
            this.ExtenderAgent = new AveCheckBox();
            this.ConnectorAgent = new AveCheckBox();
            this.FileshareAgent = new AveCheckBox();
            this.MultimediaAgent = new AveCheckBox();
            this.BtConfirm = new AveButton();
            this.button1 = new AveButton();
            this.SuspendLayout();
            //
            // buttonMini
            //
            this.buttonMini.Location = new System.Drawing.Point(556, 10);
            this.buttonMini.Name = "buttonMini";
            this.buttonMini.Size = new System.Drawing.Size(24, 22);
            this.buttonMini.Text = "_";
            this.buttonMini.Click += new System.EventHandler(this.buttonMini_Click);
            this.Controls.Add(this.buttonMini);
            //
            // buttonClose
            //
            this.buttonClose.Location = new System.Drawing.Point(584, 10);
            this.buttonClose.Name = "buttonClose";
            this.buttonClose.Size = new System.Drawing.Size(24, 22);
            this.buttonClose.Text = "X";
            this.buttonClose.Click += new System.EventHandler(this.buttonClose_Click);
            this.Controls.Add(this.buttonClose);
            //
            // label1
            //
            this.label1.Location = new System.Drawing.Point(30, 84);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(165, 20);
            this.label1.BackColor = System.Drawing.Color.Transparent;
            this.Controls.Add(this.label1);
            //
            // TBServerName
            //
            this.TBServerName.Location = new System.Drawing.Point(200, 82);
            this.TBServerName.Name = "TBServerName";
            this.TBServerName.Size = new System.Drawing.Size(160, 20);
            this.Controls.Add(this.TBServerName);
            //
            // label2
            //
            this.label2.Location = new System.Drawing.Point(30, 114);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(165, 20);
            this.label2.BackColor = System.Drawing.Color.Transparent;
            this.Controls.Add(this.label2);
            //
            // TBServerPort
            //
            this.TBServerPort.Location = new System.Drawing.Point(200, 112);
            this.TBServerPort.Name = "TBServerPort";
            this.TBServerPort.Size = new System.Drawing.Size(160, 20);
            this.Controls.Add(this.TBServerPort);
            //
            // label5
            //
            this.label5.Location = new System.Drawing.Point(30, 144);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(165, 20);
            this.label5.BackColor = System.Drawing.Color.Transparent;
            this.Controls.Add(this.label5);
            //
            // TBClientHostName
            //
            this.TBClientHostName.Location = new System.Drawing.Point(200, 142);
            this.TBClientHostName.Name = "TBClientHostName";
            this.TBClientHostName.Size = new System.Drawing.Size(160, 20);
            this.Controls.Add(this.TBClientHostName);
            //
            // label3
            //
            this.label3.Location = new System.Drawing.Point(30, 174);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(165, 20);
            this.label3.BackColor = System.Drawing.Color.Transparent;
            this.Controls.Add(this.label3);
            //
            // TBClientFullName
            //
            this.TBClientFullName.Location = new System.Drawing.Point(200, 172);
            this.TBClientFullName.Name = "TBClientFullName";
            this.TBClientFullName.Size = new System.Drawing.Size(160, 20);
            this.Controls.Add(this.TBClientFullName);
            //
            // label4
            //
            this.label4.Location = new System.Drawing.Point(30, 204);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(165, 20);
            this.label4.BackColor = System.Drawing.Color.Transparent;
            this.Controls.Add(this.label4);
            //
            // TBClientPort
            //
            this.TBClientPort.Location = new System.Drawing.Point(200, 202);
            this.TBClientPort.Name = "TBClientPort";
            this.TBClientPort.Size = new System.Drawing.Size(160, 20);
            this.Controls.Add(this.TBClientPort);
            //
            // label10
            //
            this.label10.Location = new System.Drawing.Point(30, 234);
            this.label10.Name = "label10";
            this.label10.Size = new System.Drawing.Size(165, 20);
            this.label10.BackColor = System.Drawing.Color.Transparent;
            this.Controls.Add(this.label10);
            //
            // ArchiverPort
            //
            this.ArchiverPort.Location = new System.Drawing.Point(200, 232);
            this.ArchiverPort.Name = "ArchiverPort";
            this.ArchiverPort.Size = new System.Drawing.Size(160, 20);
            this.Controls.Add(this.ArchiverPort);
            //
            // checkBoxSSL
            //
            this.checkBoxSSL.Location = new System.Drawing.Point(390, 82);
            this.checkBoxSSL.Name = "checkBoxSSL";
            this.checkBoxSSL.Size = new System.Drawing.Size(220, 20);
            this.checkBoxSSL.CheckedChanged += new System.EventHandler(this.checkBoxSSL_CheckedChanged_1);
            this.checkBoxSSL.MouseClick += new System.Windows.Forms.MouseEventHandler(this.checkBoxSSL_MouseClick);
            this.Controls.Add(this.checkBoxSSL);
            //
            // radioButtonNorreZoCert
            //
            this.radioButtonNorreZoCert.Location = new System.Drawing.Point(410, 106);
            this.radioButtonNorreZoCert.Name = "radioButtonNorreZoCert";
            this.radioButtonNorreZoCert.Size = new System.Drawing.Size(200, 20);
            this.radioButtonNorreZoCert.Enabled = false;
            this.Controls.Add(this.radioButtonNorreZoCert);
            //
            // radioButtonUserCert
            //
            this.radioButtonUserCert.Location = new System.Drawing.Point(410, 130);
            this.radioButtonUserCert.Name = "radioButtonUserCert";
            this.radioButtonUserCert.Size = new System.Drawing.Size(200, 20);
            this.radioButtonUserCert.Enabled = false;
            this.radioButtonUserCert.CheckedChanged += new System.EventHandler(this.radioButtonUserCert_CheckedChanged);
            this.Controls.Add(this.radioButtonUserCert);
            //
            // comboBox1
            //
            this.comboBox1.Location = new System.Drawing.Point(428, 154);
            this.comboBox1.Name = "comboBox1";
            this.comboBox1.Size = new System.Drawing.Size(180, 21);
            this.comboBox1.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBox1.Enabled = false;
            this.Controls.Add(this.comboBox1);
            //
            // IsWebService
            //
            this.IsWebService.Location = new System.Drawing.Point(390, 186);
            this.IsWebService.Name = "IsWebService";
            this.IsWebService.Size = new System.Drawing.Size(150, 20);
            this.Controls.Add(this.IsWebService);
            //
            // Configure
            //
            this.Configure.Location = new System.Drawing.Point(540, 184);
            this.Configure.Name = "Configure";
            this.Configure.Text = "Configure";
            this.Configure.Size = new System.Drawing.Size(70, 24);
            this.Configure.Visible = false;
            this.Configure.Click += new System.EventHandler(this.Configure_Click);
            this.Controls.Add(this.Configure);
            //
            // panelAgentConfig07_CB_IsIPv6
            //
            this.panelAgentConfig07_CB_IsIPv6.Location = new System.Drawing.Point(390, 212);
            this.panelAgentConfig07_CB_IsIPv6.Name = "panelAgentConfig07_CB_IsIPv6";
            this.panelAgentConfig07_CB_IsIPv6.Size = new System.Drawing.Size(220, 20);
            this.panelAgentConfig07_CB_IsIPv6.CheckedChanged += new System.EventHandler(this.panelAgentConfig07_CB_IsIPv6_CheckedChanged);
            this.Controls.Add(this.panelAgentConfig07_CB_IsIPv6);
            //
            // Test1
            //
            this.Test1.Location = new System.Drawing.Point(390, 244);
            this.Test1.Name = "Test1";
            this.Test1.Text = "Test";
            this.Test1.Size = new System.Drawing.Size(90, 28);
            this.Test1.Click += new System.EventHandler(this.button2_Click);
            this.Controls.Add(this.Test1);
            //
            // pictureBoxtest
            //
            this.pictureBoxtest.Location = new System.Drawing.Point(490, 248);
            this.pictureBoxtest.Name = "pictureBoxtest";
            this.pictureBoxtest.Size = new System.Drawing.Size(20, 20);
            this.pictureBoxtest.BackColor = System.Drawing.Color.Transparent;
            this.pictureBoxtest.Visible = false;
            this.Controls.Add(this.pictureBoxtest);
            //
            // panelAgentConfig07_pictureBox1
            //
            this.panelAgentConfig07_pictureBox1.Location = new System.Drawing.Point(490, 248);
            this.panelAgentConfig07_pictureBox1.Name = "panelAgentConfig07_pictureBox1";
            this.panelAgentConfig07_pictureBox1.Size = new System.Drawing.Size(20, 20);
            this.panelAgentConfig07_pictureBox1.BackColor = System.Drawing.Color.Transparent;
            this.panelAgentConfig07_pictureBox1.Visible = false;
            this.Controls.Add(this.panelAgentConfig07_pictureBox1);
            //
            // panelAgentConfig07_pictureBox2
            //
            this.panelAgentConfig07_pictureBox2.Location = new System.Drawing.Point(490, 248);
            this.panelAgentConfig07_pictureBox2.Name = "panelAgentConfig07_pictureBox2";
            this.panelAgentConfig07_pictureBox2.Size = new System.Drawing.Size(20, 20);
            this.panelAgentConfig07_pictureBox2.BackColor = System.Drawing.Color.Transparent;
            this.panelAgentConfig07_pictureBox2.Visible = false;
            this.Controls.Add(this.panelAgentConfig07_pictureBox2);
            //
            // label6
            //
            this.label6.Location = new System.Drawing.Point(30, 290);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(580, 22);
            this.label6.BackColor = System.Drawing.Color.Transparent;
            this.label6.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Bold);
            this.Controls.Add(this.label6);
            //
            // panelAgentType07_Panel_TabName
            //
            this.panelAgentType07_Panel_TabName.Location = new System.Drawing.Point(20, 318);
            this.panelAgentType07_Panel_TabName.Name = "panelAgentType07_Panel_TabName";
            this.panelAgentType07_Panel_TabName.Size = new System.Drawing.Size(580, 30);
            this.panelAgentType07_Panel_TabName.BackColor = System.Drawing.Color.Transparent;
            this.Controls.Add(this.panelAgentType07_Panel_TabName);
            //
            // panelAgentType07_LB_DataPro
            //
            this.panelAgentType07_LB_DataPro.Location = new System.Drawing.Point(0, 2);
            this.panelAgentType07_LB_DataPro.Name = "panelAgentType07_LB_DataPro";
            this.panelAgentType07_LB_DataPro.Size = new System.Drawing.Size(95, 26);
            this.panelAgentType07_LB_DataPro.BackColor = System.Drawing.Color.Transparent;
            this.panelAgentType07_LB_DataPro.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.panelAgentType07_LB_DataPro.Text = "Data Protection";
            this.panelAgentType07_LB_DataPro.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.panelAgentType07_LB_DataPro.Click += new System.EventHandler(this.panelAgentType07_LB_DataPro_Click);
            this.panelAgentType07_Panel_TabName.Controls.Add(this.panelAgentType07_LB_DataPro);
            //
            // panelAgentType07_LB_Report
            //
            this.panelAgentType07_LB_Report.Location = new System.Drawing.Point(96, 2);
            this.panelAgentType07_LB_Report.Name = "panelAgentType07_LB_Report";
            this.panelAgentType07_LB_Report.Size = new System.Drawing.Size(95, 26);
            this.panelAgentType07_LB_Report.BackColor = System.Drawing.Color.Transparent;
            this.panelAgentType07_LB_Report.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.panelAgentType07_LB_Report.Text = "Report Center";
            this.panelAgentType07_LB_Report.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.panelAgentType07_LB_Report.Click += new System.EventHandler(this.panelAgentType07_LB_Report_Click);
            this.panelAgentType07_Panel_TabName.Controls.Add(this.panelAgentType07_LB_Report);
            //
            // panelAgentType07_LB_Compliance
            //
            this.panelAgentType07_LB_Compliance.Location = new System.Drawing.Point(192, 2);
            this.panelAgentType07_LB_Compliance.Name = "panelAgentType07_LB_Compliance";
            this.panelAgentType07_LB_Compliance.Size = new System.Drawing.Size(95, 26);
            this.panelAgentType07_LB_Compliance.BackColor = System.Drawing.Color.Transparent;
            this.panelAgentType07_LB_Compliance.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.panelAgentType07_LB_Compliance.Text = "Compliance";
            this.panelAgentType07_LB_Compliance.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.panelAgentType07_LB_Compliance.Click += new System.EventHandler(this.panelAgentType07_LB_Compliance_Click);
            this.panelAgentType07_Panel_TabName.Controls.Add(this.panelAgentType07_LB_Compliance);
            //
            // label7
            //
            this.label7.Location = new System.Drawing.Point(288, 2);
            this.label7.Name = "label7";
            this.label7.Size = new System.Drawing.Size(95, 26);
            this.label7.BackColor = System.Drawing.Color.Transparent;
            this.label7.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.label7.Text = "Administration";
            this.label7.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.label7.Click += new System.EventHandler(this.panelAgentType07_LB_Admin_Click);
            this.panelAgentType07_Panel_TabName.Controls.Add(this.label7);
            //
            // panelAgentType07_LB_Migration
            //
            this.panelAgentType07_LB_Migration.Location = new System.Drawing.Point(384, 2);
            this.panelAgentType07_LB_Migration.Name = "panelAgentType07_LB_Migration";
            this.panelAgentType07_LB_Migration.Size = new System.Drawing.Size(95, 26);
            this.panelAgentType07_LB_Migration.BackColor = System.Drawing.Color.Transparent;
            this.panelAgentType07_LB_Migration.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.panelAgentType07_LB_Migration.Text = "Migration";
            this.panelAgentType07_LB_Migration.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.panelAgentType07_LB_Migration.Click += new System.EventHandler(this.panelAgentType07_LB_Migration_Click);
            this.panelAgentType07_Panel_TabName.Controls.Add(this.panelAgentType07_LB_Migration);
            //
            // panelAgentType07_LB_Storage
            //
            this.panelAgentType07_LB_Storage.Location = new System.Drawing.Point(480, 2);
            this.panelAgentType07_LB_Storage.Name = "panelAgentType07_LB_Storage";
            this.panelAgentType07_LB_Storage.Size = new System.Drawing.Size(95, 26);
            this.panelAgentType07_LB_Storage.BackColor = System.Drawing.Color.Transparent;
            this.panelAgentType07_LB_Storage.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.panelAgentType07_LB_Storage.Text = "Storage";
            this.panelAgentType07_LB_Storage.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.panelAgentType07_LB_Storage.Click += new System.EventHandler(this.panelAgentType07_LB_Storage_Click);
            this.panelAgentType07_Panel_TabName.Controls.Add(this.panelAgentType07_LB_Storage);
            //
            // panelAgentType07_PanelDataPro
            //
            this.panelAgentType07_PanelDataPro.Location = new System.Drawing.Point(20, 352);
            this.panelAgentType07_PanelDataPro.Name = "panelAgentType07_PanelDataPro";
            this.panelAgentType07_PanelDataPro.Size = new System.Drawing.Size(580, 270);
            this.panelAgentType07_PanelDataPro.BackColor = System.Drawing.Color.Transparent;
            this.panelAgentType07_PanelDataPro.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.panelAgentType07_PanelDataPro.Visible = true;
            this.Controls.Add(this.panelAgentType07_PanelDataPro);
            //
            // cbPanelDataProSelectAll
            //
            this.cbPanelDataProSelectAll.Location = new System.Drawing.Point(16, 10);
            this.cbPanelDataProSelectAll.Name = "cbPanelDataProSelectAll";
            this.cbPanelDataProSelectAll.Size = new System.Drawing.Size(270, 22);
            this.cbPanelDataProSelectAll.CheckedChanged += new System.EventHandler(this.cbPanelDataProSelectAll_CheckedChanged);
            this.panelAgentType07_PanelDataPro.Controls.Add(this.cbPanelDataProSelectAll);
            //
            // CheckBoxItem
            //
            this.CheckBoxItem.Location = new System.Drawing.Point(16, 38);
            this.CheckBoxItem.Name = "CheckBoxItem";
            this.CheckBoxItem.Size = new System.Drawing.Size(270, 22);
            this.CheckBoxItem.CheckedChanged += new System.EventHandler(this.CheckBoxItem_CheckedChanged);
            this.panelAgentType07_PanelDataPro.Controls.Add(this.CheckBoxItem);
            //
            // SPDRControl
            //
            this.SPDRControl.Location = new System.Drawing.Point(16, 66);
            this.SPDRControl.Name = "SPDRControl";
            this.SPDRControl.Size = new System.Drawing.Size(270, 22);
            this.SPDRControl.CheckedChanged += new System.EventHandler(this.SPDRControl_CheckedChanged);
            this.panelAgentType07_PanelDataPro.Controls.Add(this.SPDRControl);
            //
            // SPDRMember
            //
            this.SPDRMember.Location = new System.Drawing.Point(16, 94);
            this.SPDRMember.Name = "SPDRMember";
            this.SPDRMember.Size = new System.Drawing.Size(270, 22);
            this.SPDRMember.CheckedChanged += new System.EventHandler(this.SPDRMember_CheckedChanged);
            this.panelAgentType07_PanelDataPro.Controls.Add(this.SPDRMember);
            //
            // SQLAgent
            //
            this.SQLAgent.Location = new System.Drawing.Point(16, 122);
            this.SQLAgent.Name = "SQLAgent";
            this.SQLAgent.Size = new System.Drawing.Size(270, 22);
            this.SQLAgent.CheckedChanged += new System.EventHandler(this.SQLAgent_CheckedChanged);
            this.panelAgentType07_PanelDataPro.Controls.Add(this.SQLAgent);
            //
            // SyncAgent
            //
            this.SyncAgent.Location = new System.Drawing.Point(16, 150);
            this.SyncAgent.Name = "SyncAgent";
            this.SyncAgent.Size = new System.Drawing.Size(270, 22);
            this.SyncAgent.CheckedChanged += new System.EventHandler(this.SyncAgent_CheckedChanged);
            this.panelAgentType07_PanelDataPro.Controls.Add(this.SyncAgent);
            //
            // SiteBinAgent
            //
            this.SiteBinAgent.Location = new System.Drawing.Point(16, 178);
            this.SiteBinAgent.Name = "SiteBinAgent";
            this.SiteBinAgent.Size = new System.Drawing.Size(270, 22);
            this.SiteBinAgent.CheckedChanged += new System.EventHandler(this.SiteBinAgent_CheckedChanged);
            this.panelAgentType07_PanelDataPro.Controls.Add(this.SiteBinAgent);
            //
            // panelAgentType07_PanelReportCenter
            //
            this.panelAgentType07_PanelReportCenter.Location = new System.Drawing.Point(20, 352);
            this.panelAgentType07_PanelReportCenter.Name = "panelAgentType07_PanelReportCenter";
            this.panelAgentType07_PanelReportCenter.Size = new System.Drawing.Size(580, 270);
            this.panelAgentType07_PanelReportCenter.BackColor = System.Drawing.Color.Transparent;
            this.panelAgentType07_PanelReportCenter.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.panelAgentType07_PanelReportCenter.Visible = false;
            this.Controls.Add(this.panelAgentType07_PanelReportCenter);
            //
            // cbRCSelectAll
            //
            this.cbRCSelectAll.Location = new System.Drawing.Point(16, 10);
            this.cbRCSelectAll.Name = "cbRCSelectAll";
            this.cbRCSelectAll.Size = new System.Drawing.Size(270, 22);
            this.cbRCSelectAll.CheckedChanged += new System.EventHandler(this.cbRCSelectAll_CheckedChanged);
            this.panelAgentType07_PanelReportCenter.Controls.Add(this.cbRCSelectAll);
            //
            // panelAgentType07_CB_ReportCenter
            //
            this.panelAgentType07_CB_ReportCenter.Location = new System.Drawing.Point(16, 38);
            this.panelAgentType07_CB_ReportCenter.Name = "panelAgentType07_CB_ReportCenter";
            this.panelAgentType07_CB_ReportCenter.Size = new System.Drawing.Size(270, 22);
            this.panelAgentType07_CB_ReportCenter.CheckedChanged += new System.EventHandler(this.panelAgentType07_CB_ReportCenter_CheckedChanged);
            this.panelAgentType07_PanelReportCenter.Controls.Add(this.panelAgentType07_CB_ReportCenter);
            //
            // CB_RC_DownloadRanking
            //
            this.CB_RC_DownloadRanking.Location = new System.Drawing.Point(16, 66);
            this.CB_RC_DownloadRanking.Name = "CB_RC_DownloadRanking";
            this.CB_RC_DownloadRanking.Size = new System.Drawing.Size(270, 22);
            this.CB_RC_DownloadRanking.CheckedChanged += new System.EventHandler(this.CB_RC_DownloadRanking_CheckedChanged);
            this.panelAgentType07_PanelReportCenter.Controls.Add(this.CB_RC_DownloadRanking);
            //
            // CB_RC_SilverlightMIME
            //
            this.CB_RC_SilverlightMIME.Location = new System.Drawing.Point(16, 94);
            this.CB_RC_SilverlightMIME.Name = "CB_RC_SilverlightMIME";
            this.CB_RC_SilverlightMIME.Size = new System.Drawing.Size(270, 22);
            this.CB_RC_SilverlightMIME.CheckedChanged += new System.EventHandler(this.CB_RC_SilverlightMIME_CheckedChanged);
            this.panelAgentType07_PanelReportCenter.Controls.Add(this.CB_RC_SilverlightMIME);
            //
            // panelAgentType07_PanelCompliance
            //
            this.panelAgentType07_PanelCompliance.Location = new System.Drawing.Point(20, 352);
            this.panelAgentType07_PanelCompliance.Name = "panelAgentType07_PanelCompliance";
            this.panelAgentType07_PanelCompliance.Size = new System.Drawing.Size(580, 270);
            this.panelAgentType07_PanelCompliance.BackColor = System.Drawing.Color.Transparent;
            this.panelAgentType07_PanelCompliance.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.panelAgentType07_PanelCompliance.Visible = false;
            this.Controls.Add(this.panelAgentType07_PanelCompliance);
            //
            // cbComplianceSelectAll
            //
            this.cbComplianceSelectAll.Location = new System.Drawing.Point(16, 10);
            this.cbComplianceSelectAll.Name = "cbComplianceSelectAll";
            this.cbComplianceSelectAll.Size = new System.Drawing.Size(270, 22);
            this.cbComplianceSelectAll.CheckedChanged += new System.EventHandler(this.cbComplianceSelectAll_CheckedChanged);
            this.panelAgentType07_PanelCompliance.Controls.Add(this.cbComplianceSelectAll);
            //
            // ComplianceArchiver
            //
            this.ComplianceArchiver.Location = new System.Drawing.Point(16, 38);
            this.ComplianceArchiver.Name = "ComplianceArchiver";
            this.ComplianceArchiver.Size = new System.Drawing.Size(270, 22);
            this.ComplianceArchiver.CheckedChanged += new System.EventHandler(this.ComplianceArchiver_CheckedChanged);
            this.panelAgentType07_PanelCompliance.Controls.Add(this.ComplianceArchiver);
            //
            // Auditor
            //
            this.Auditor.Location = new System.Drawing.Point(16, 66);
            this.Auditor.Name = "Auditor";
            this.Auditor.Size = new System.Drawing.Size(270, 22);
            this.Auditor.CheckedChanged += new System.EventHandler(this.Auditor_CheckedChanged);
            this.panelAgentType07_PanelCompliance.Controls.Add(this.Auditor);
            //
            // eDiscovery
            //
            this.eDiscovery.Location = new System.Drawing.Point(16, 94);
            this.eDiscovery.Name = "eDiscovery";
            this.eDiscovery.Size = new System.Drawing.Size(270, 22);
            this.eDiscovery.CheckedChanged += new System.EventHandler(this.eDiscovery_CheckedChanged);
            this.panelAgentType07_PanelCompliance.Controls.Add(this.eDiscovery);
            //
            // panelAgentType07_PanelAdmin
            //
            this.panelAgentType07_PanelAdmin.Location = new System.Drawing.Point(20, 352);
            this.panelAgentType07_PanelAdmin.Name = "panelAgentType07_PanelAdmin";
            this.panelAgentType07_PanelAdmin.Size = new System.Drawing.Size(580, 270);
            this.panelAgentType07_PanelAdmin.BackColor = System.Drawing.Color.Transparent;
            this.panelAgentType07_PanelAdmin.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.panelAgentType07_PanelAdmin.Visible = false;
            this.Controls.Add(this.panelAgentType07_PanelAdmin);
            //
            // cbAdminSelectAll
            //
            this.cbAdminSelectAll.Location = new System.Drawing.Point(16, 10);
            this.cbAdminSelectAll.Name = "cbAdminSelectAll";
            this.cbAdminSelectAll.Size = new System.Drawing.Size(270, 22);
            this.cbAdminSelectAll.CheckedChanged += new System.EventHandler(this.cbAdminSelectAll_CheckedChanged);
            this.panelAgentType07_PanelAdmin.Controls.Add(this.cbAdminSelectAll);
            //
            // CheckBoxTopology
            //
            this.CheckBoxTopology.Location = new System.Drawing.Point(16, 38);
            this.CheckBoxTopology.Name = "CheckBoxTopology";
            this.CheckBoxTopology.Size = new System.Drawing.Size(270, 22);
            this.CheckBoxTopology.CheckedChanged += new System.EventHandler(this.CheckBoxTopology_CheckedChanged);
            this.panelAgentType07_PanelAdmin.Controls.Add(this.CheckBoxTopology);
            //
            // ContentManager
            //
            this.ContentManager.Location = new System.Drawing.Point(16, 66);
            this.ContentManager.Name = "ContentManager";
            this.ContentManager.Size = new System.Drawing.Size(270, 22);
            this.ContentManager.CheckedChanged += new System.EventHandler(this.ContentManager_CheckedChanged);
            this.panelAgentType07_PanelAdmin.Controls.Add(this.ContentManager);
            //
            // DeploymentManager
            //
            this.DeploymentManager.Location = new System.Drawing.Point(16, 94);
            this.DeploymentManager.Name = "DeploymentManager";
            this.DeploymentManager.Size = new System.Drawing.Size(270, 22);
            this.DeploymentManager.CheckedChanged += new System.EventHandler(this.DeploymentManager_CheckedChanged);
            this.panelAgentType07_PanelAdmin.Controls.Add(this.DeploymentManager);
            //
            // SMSAgent
            //
            this.SMSAgent.Location = new System.Drawing.Point(16, 122);
            this.SMSAgent.Name = "SMSAgent";
            this.SMSAgent.Size = new System.Drawing.Size(270, 22);
            this.SMSAgent.CheckedChanged += new System.EventHandler(this.SMSAgent_CheckedChanged);
            this.panelAgentType07_PanelAdmin.Controls.Add(this.SMSAgent);
            //
            // panelAgentType07_PanelMigration
            //
            this.panelAgentType07_PanelMigration.Location = new System.Drawing.Point(20, 352);
            this.panelAgentType07_PanelMigration.Name = "panelAgentType07_PanelMigration";
            this.panelAgentType07_PanelMigration.Size = new System.Drawing.Size(580, 270);
            this.panelAgentType07_PanelMigration.BackColor = System.Drawing.Color.Transparent;
            this.panelAgentType07_PanelMigration.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.panelAgentType07_PanelMigration.Visible = false;
            this.Controls.Add(this.panelAgentType07_PanelMigration);
            //
            // cbMigrationSelectAll
            //
            this.cbMigrationSelectAll.Location = new System.Drawing.Point(16, 10);
            this.cbMigrationSelectAll.Name = "cbMigrationSelectAll";
            this.cbMigrationSelectAll.Size = new System.Drawing.Size(270, 22);
            this.cbMigrationSelectAll.CheckedChanged += new System.EventHandler(this.cbMigrationSelectAll_CheckedChanged);
            this.panelAgentType07_PanelMigration.Controls.Add(this.cbMigrationSelectAll);
            //
            // FileMigrator
            //
            this.FileMigrator.Location = new System.Drawing.Point(16, 38);
            this.FileMigrator.Name = "FileMigrator";
            this.FileMigrator.Size = new System.Drawing.Size(270, 22);
            this.FileMigrator.CheckedChanged += new System.EventHandler(this.FileMigrator_CheckedChanged);
            this.panelAgentType07_PanelMigration.Controls.Add(this.FileMigrator);
            //
            // SPMigration
            //
            this.SPMigration.Location = new System.Drawing.Point(16, 66);
            this.SPMigration.Name = "SPMigration";
            this.SPMigration.Size = new System.Drawing.Size(270, 22);
            this.SPMigration.CheckedChanged += new System.EventHandler(this.SPMigration_CheckedChanged);
            this.panelAgentType07_PanelMigration.Controls.Add(this.SPMigration);
            //
            // PFMigration
            //
            this.PFMigration.Location = new System.Drawing.Point(16, 94);
            this.PFMigration.Name = "PFMigration";
            this.PFMigration.Size = new System.Drawing.Size(270, 22);
            this.PFMigration.CheckedChanged += new System.EventHandler(this.PFMigration_CheckedChanged);
            this.panelAgentType07_PanelMigration.Controls.Add(this.PFMigration);
            //
            // eRoomagent
            //
            this.eRoomagent.Location = new System.Drawing.Point(16, 122);
            this.eRoomagent.Name = "eRoomagent";
            this.eRoomagent.Size = new System.Drawing.Size(270, 22);
            this.eRoomagent.CheckedChanged += new System.EventHandler(this.eRoomagent_CheckedChanged);
            this.panelAgentType07_PanelMigration.Controls.Add(this.eRoomagent);
            //
            // MOSSagent
            //
            this.MOSSagent.Location = new System.Drawing.Point(16, 150);
            this.MOSSagent.Name = "MOSSagent";
            this.MOSSagent.Size = new System.Drawing.Size(270, 22);
            this.MOSSagent.CheckedChanged += new System.EventHandler(this.MOSSagent_CheckedChanged);
            this.panelAgentType07_PanelMigration.Controls.Add(this.MOSSagent);
            //
            // MigrationLotusAgent
            //
            this.MigrationLotusAgent.Location = new System.Drawing.Point(16, 178);
            this.MigrationLotusAgent.Name = "MigrationLotusAgent";
            this.MigrationLotusAgent.Size = new System.Drawing.Size(270, 22);
            this.MigrationLotusAgent.CheckedChanged += new System.EventHandler(this.MigrationLotusAgent_CheckedChanged);
            this.panelAgentType07_PanelMigration.Controls.Add(this.MigrationLotusAgent);
            //
            // MigrationMossAgent
            //
            this.MigrationMossAgent.Location = new System.Drawing.Point(16, 206);
            this.MigrationMossAgent.Name = "MigrationMossAgent";
            this.MigrationMossAgent.Size = new System.Drawing.Size(270, 22);
            this.MigrationMossAgent.CheckedChanged += new System.EventHandler(this.MigrationMossAgent_CheckedChanged);
            this.panelAgentType07_PanelMigration.Controls.Add(this.MigrationMossAgent);
            //
            // LivelinkMigrationLiveLinkAget
            //
            this.LivelinkMigrationLiveLinkAget.Location = new System.Drawing.Point(16, 234);
            this.LivelinkMigrationLiveLinkAget.Name = "LivelinkMigrationLiveLinkAget";
            this.LivelinkMigrationLiveLinkAget.Size = new System.Drawing.Size(270, 22);
            this.LivelinkMigrationLiveLinkAget.CheckedChanged += new System.EventHandler(this.LivelinkMigrationLiveLinkAget_CheckedChanged);
            this.panelAgentType07_PanelMigration.Controls.Add(this.LivelinkMigrationLiveLinkAget);
            //
            // LivelinkMigrationMossAgent
            //
            this.LivelinkMigrationMossAgent.Location = new System.Drawing.Point(296, 38);
            this.LivelinkMigrationMossAgent.Name = "LivelinkMigrationMossAgent";
            this.LivelinkMigrationMossAgent.Size = new System.Drawing.Size(270, 22);
            this.LivelinkMigrationMossAgent.CheckedChanged += new System.EventHandler(this.LivelinkMigrationMossAgent_CheckedChanged);
            this.panelAgentType07_PanelMigration.Controls.Add(this.LivelinkMigrationMossAgent);
            //
            // EMCforEMCDoc
            //
            this.EMCforEMCDoc.Location = new System.Drawing.Point(296, 66);
            this.EMCforEMCDoc.Name = "EMCforEMCDoc";
            this.EMCforEMCDoc.Size = new System.Drawing.Size(270, 22);
            this.EMCforEMCDoc.CheckedChanged += new System.EventHandler(this.EMCforEMCDoc_CheckedChanged);
            this.panelAgentType07_PanelMigration.Controls.Add(this.EMCforEMCDoc);
            //
            // EMCforSP2007Agent
            //
            this.EMCforSP2007Agent.Location = new System.Drawing.Point(296, 94);
            this.EMCforSP2007Agent.Name = "EMCforSP2007Agent";
            this.EMCforSP2007Agent.Size = new System.Drawing.Size(270, 22);
            this.EMCforSP2007Agent.CheckedChanged += new System.EventHandler(this.EMCforSP2007Agent_CheckedChanged);
            this.panelAgentType07_PanelMigration.Controls.Add(this.EMCforSP2007Agent);
            //
            // panelAgentType07_PanelStorage
            //
            this.panelAgentType07_PanelStorage.Location = new System.Drawing.Point(20, 352);
            this.panelAgentType07_PanelStorage.Name = "panelAgentType07_PanelStorage";
            this.panelAgentType07_PanelStorage.Size = new System.Drawing.Size(580, 270);
            this.panelAgentType07_PanelStorage.BackColor = System.Drawing.Color.Transparent;
            this.panelAgentType07_PanelStorage.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.panelAgentType07_PanelStorage.Visible = false;
            this.Controls.Add(this.panelAgentType07_PanelStorage);
            //
            // cbStorageSeletAll
            //
            this.cbStorageSeletAll.Location = new System.Drawing.Point(16, 10);
            this.cbStorageSeletAll.Name = "cbStorageSeletAll";
            this.cbStorageSeletAll.Size = new System.Drawing.Size(270, 22);
            this.cbStorageSeletAll.CheckedChanged += new System.EventHandler(this.cbStorageSeletAll_CheckedChanged);
            this.panelAgentType07_PanelStorage.Controls.Add(this.cbStorageSeletAll);
            //
            // Archiver
            //
            this.Archiver.Location = new System.Drawing.Point(16, 38);
            this.Archiver.Name = "Archiver";
            this.Archiver.Size = new System.Drawing.Size(270, 22);
            this.Archiver.CheckedChanged += new System.EventHandler(this.Archiver_CheckedChanged_2);
            this.panelAgentType07_PanelStorage.Controls.Add(this.Archiver);
            //
            // ExtenderAgent
            //
            this.ExtenderAgent.Location = new System.Drawing.Point(16, 66);
            this.ExtenderAgent.Name = "ExtenderAgent";
            this.ExtenderAgent.Size = new System.Drawing.Size(270, 22);
            this.ExtenderAgent.CheckedChanged += new System.EventHandler(this.ExtenderAgent_CheckedChanged);
            this.panelAgentType07_PanelStorage.Controls.Add(this.ExtenderAgent);
            //
            // ConnectorAgent
            //
            this.ConnectorAgent.Location = new System.Drawing.Point(16, 94);
            this.ConnectorAgent.Name = "ConnectorAgent";
            this.ConnectorAgent.Size = new System.Drawing.Size(270, 22);
            this.ConnectorAgent.CheckedChanged += new System.EventHandler(this.ConnectorAgent_CheckedChanged);
            this.panelAgentType07_PanelStorage.Controls.Add(this.ConnectorAgent);
            //
            // FileshareAgent
            //
            this.FileshareAgent.Location = new System.Drawing.Point(16, 122);
            this.FileshareAgent.Name = "FileshareAgent";
            this.FileshareAgent.Size = new System.Drawing.Size(270, 22);
            this.FileshareAgent.CheckedChanged += new System.EventHandler(this.FileshareAgent_CheckedChanged);
            this.panelAgentType07_PanelStorage.Controls.Add(this.FileshareAgent);
            //
            // MultimediaAgent
            //
            this.MultimediaAgent.Location = new System.Drawing.Point(16, 150);
            this.MultimediaAgent.Name = "MultimediaAgent";
            this.MultimediaAgent.Size = new System.Drawing.Size(270, 22);
            this.MultimediaAgent.CheckedChanged += new System.EventHandler(this.MultimediaAgent_CheckedChanged);
            this.panelAgentType07_PanelStorage.Controls.Add(this.MultimediaAgent);
            //
            // BtConfirm
            //
            this.BtConfirm.Location = new System.Drawing.Point(410, 640);
            this.BtConfirm.Name = "BtConfirm";
            this.BtConfirm.Text = "OK";
            this.BtConfirm.Size = new System.Drawing.Size(90, 28);
            this.BtConfirm.Click += new System.EventHandler(this.BtConfirm_Click);
            this.Controls.Add(this.BtConfirm);
            //
            // button1
            //
            this.button1.Location = new System.Drawing.Point(510, 640);
            this.button1.Name = "button1";
            this.button1.Text = "Cancel";
            this.button1.Size = new System.Drawing.Size(90, 28);
            this.button1.Click += new System.EventHandler(this.button1_Click);
            this.Controls.Add(this.button1);
            //
            // Form1
            //
            this.BackColor = System.Drawing.Color.White;
            this.ClientSize = new System.Drawing.Size(621, 690);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.MaximizeBox = false;
            this.Name = "Form1";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Load += new System.EventHandler(this.Form1_Load);
            this.MouseMove += new System.Windows.Forms.MouseEventHandler(this.Form1_MouseMove);
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}

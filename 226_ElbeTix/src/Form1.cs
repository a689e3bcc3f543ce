/*
 * Sets up the installer's main window. The constructor first picks a language resource set, then
 * turns the SharePoint type string from AveCommonCheck into static flags, then builds the controls
 * and shapes the form with BitmapRegion. The flags are set before InitializeComponent runs. The
 * many fields hold controls, helper dialogs and per-component has* flags, which all start false.
 */
using Microsoft.Win32;
using System;
using System.Drawing;
using System.Threading;
using System.Windows.Forms;
using ConfigVaultClient;
using System.DirectoryServices;
using System.Management;
using System.Security.Principal;
using System.Reflection;
using System.Resources;
using System.Runtime.InteropServices;
using ElbeTix.AveClass;
using System.ServiceProcess;

namespace ElbeTix
{
    /// <summary>
    /// 安装界面初始化
    /// </summary>
    internal partial class Form1 : Form
    {
        /// <summary>
        /// 获取LogonUser函数操作句柄(32位)
        /// </summary>
        [DllImport("advapi32.dll", SetLastError = true)]
        public static extern bool LogonUser(string lpszUsername, string lpszDomain, string lpszPassword, int dwLogonType, int dwLogonProvider, out IntPtr phToken);

        /// <summary>
        /// 获取logon的相关user和domain(32位)
        /// </summary>
        [DllImport("Netapi32.dll")]
        public static extern int NetWkstaUserGetInfo([MarshalAs(UnmanagedType.LPWStr)] string reserved, int level, out IntPtr bufptr);

        /// <summary>
        /// Static, so they are shared by every Form1 in the process. The constructor only ever sets
        /// them to true and never clears them, so a later instance keeps any flag an earlier one
        /// raised.
        /// </summary>
        public static bool FlagSP07 = false;
        public static bool FlagSP10 = false;
        public static bool FlagSP00 = false;
        /// <summary>
        /// Starts as null; nothing in the constructor assigns it.
        /// </summary>
        private static string mSPImagesPath = null;
        /// <summary>
        /// The error and yes/no dialogs are created along with the form, while the IIS and web
        /// service dialogs start as null.
        /// </summary>
        private ErrorForm errorForm = new ErrorForm();
        private IISYNForm iisynForm = null;
        private WebServiceForm webserviceform = null;
        private YNForm ynForm = new YNForm();
        private bool isFirst = true;
        private bool toBlock = true;
        /// <summary>
        /// The assembly that holds this form's code, captured once when the form is built.
        /// </summary>
        Assembly assembly = Assembly.GetExecutingAssembly();
        /// <summary>
        /// Starts empty rather than null, so string comparisons against it need no null check.
        /// </summary>
        string oldArchiverPort = string.Empty;
        public Form1()
        {
            #region 选择语言
            // Any exception while building the resource managers is caught and discarded, so
            // construction continues to the SharePoint check even if rm or log was not assigned.
            try
            {
                // Only the exact string "Japanese" selects the Japanese resources; every other
                // value, including null, falls back to English.
                if (Language == "Japanese")
                {
                    rm = new ResourceManager("ConfigVaultClient.AveLanguage.Japanese", typeof(Form1).Assembly);
                }
                else
                {
                    rm = new ResourceManager("ConfigVaultClient.AveLanguage.English", typeof(Form1).Assembly);
                }
                // The log resource set is loaded from the same assembly whatever language was
                // chosen.
                log = new ResourceManager("ConfigVaultClient.AveLanguage.Log", typeof(Form1).Assembly);
            }
            catch
            { }
            #endregion

            #region 做sp版本检查
            // The returned string decides which single SharePoint flag, if any, is raised.
            string sptype = ElbeTix.AveClass.AveCommonCheck.SharePointTypeCheck();
            switch (sptype)
            {
                case "sp2010":
                    FlagSP10 = true;
                    break;
                case "sp07":
                    FlagSP07 = true;
                    break;
                // "sp03&07" is handled like "sp07", so FlagSP07 is true for both strings and
                // FlagSP03 does not exist.
                case "sp03&07":
                    FlagSP07 = true;
                    break;
                case "nosp":
                    FlagSP00 = true;
                    break;
                // A string not listed here leaves FlagSP10, FlagSP07 and FlagSP00 all unchanged,
                // so on a first instance all three stay false.
                default:
                    break;
            }
            #endregion

            InitializeComponent();
            // Runs after InitializeComponent, so the form already has its controls when it is
            // passed in with the "Form1" key.
            BitmapRegion.CreateControlRegion(this, "Form1");
        }

        protected override void Dispose(bool disposing)
        {
            // components can stay null when no container-owned components exist, so it is checked
            // before disposal. It is disposed only when disposing is true, not during
            // finalization.
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private Point prevLeftClick;
        private Label label5;
        private TextBox TBClientHostName;
        private TextBox TBClientPort;
        private Label label4;
        private TextBox TBClientFullName;
        private TextBox TBServerPort;
        private TextBox TBServerName;
        private Label label3;
        private Label label2;
        /// <summary>
        /// Static and false by default, so the value is shared across instances rather than kept
        /// per form.
        /// </summary>
        public static bool UserCertificate = false;
        /// <summary>
        /// Declared but neither created nor started in the code shown here.
        /// </summary>
        private Thread loadpic;
        private Label label10;
        private TextBox ArchiverPort;
        /// <summary>
        /// These component-presence flags all start false; nothing in the constructor sets any of
        /// them.
        /// </summary>
        private bool hasArchiver = false;
        private bool hasLotusMoss = false;
        private bool hasFileMigrator = false;
        private bool hasWebService = false;
        private bool hasSiteBin = false;
        private bool hasLiveLink = false;
        private bool hasReportCenter = false;
        private bool hasDownloadRanking = false;
        private bool hasSilverlightMIME = false;
        private bool hasAuditor = false;
        private bool hasExtender = false;
        private bool hasConnector = false;
        private bool hasFileshareAgent = false;
        private bool hasMultimediaAgent = false;

        private Label label6;
        private AveButton BtConfirm;
        private AveButton button1;
        private Label label1;
        private AveButton Test1;
        private PictureBox panelAgentConfig07_pictureBox1;
        private AveButton buttonClose;
        private AveButton buttonMini;
        private Label panelAgentType07_LB_Compliance;
        private PictureBox panelAgentConfig07_pictureBox2;
        private Panel panelAgentType07_Panel_TabName;
        private AveCheckBox panelAgentConfig07_CB_IsIPv6;
        private Label panelAgentType07_LB_Migration;
        private Label label7;
        private Panel panelAgentType07_PanelCompliance;
        private AveCheckBox Auditor;
        private AveCheckBox ComplianceArchiver;
        private Panel panelAgentType07_PanelMigration;
        private AveCheckBox MigrationMossAgent;
        private AveCheckBox MigrationLotusAgent;
        private AveCheckBox eRoomagent;
        private AveCheckBox PFMigration;
        private AveCheckBox FileMigrator;
        private AveCheckBox SPMigration;
        private Panel panelAgentType07_PanelAdmin;
        private AveCheckBox Archiver;
        private AveCheckBox SMSAgent;
        private AveCheckBox CheckBoxTopology;
        private Panel panelAgentType07_PanelDataPro;
        private AveCheckBox SyncAgent;
        private AveCheckBox SQLAgent;
        private AveCheckBox SPDRMember;
        private AveCheckBox SPDRControl;
        private AveCheckBox CheckBoxItem;
        private AveCheckBox aveCheckBox1;
        private AveRadioButton radioButtonUserCert;
        private AveRadioButton radioButtonNorreZoCert;
        private ComboBox comboBox1;
        private AveCheckBox checkBoxSSL;
        private AveCheckBox ContentManager;
        private AveCheckBox MOSSagent;
        private AveCheckBox aveCheckBox2;
        private AveCheckBox DeploymentManager;
        /// <summary>
        /// May remain null, which is why Dispose checks it before calling Dispose.
        /// </summary>
        private System.ComponentModel.Container components;
        private Label panelAgentType07_LB_DataPro;
        private AveCheckBox IsWebService;
        private AveButton Configure;
        private Label panelAgentType07_LB_Report;
        private Panel panelAgentType07_PanelReportCenter;
        private AveCheckBox panelAgentType07_CB_ReportCenter;
        private AveCheckBox LivelinkMigrationMossAgent;
        private AveCheckBox LivelinkMigrationLiveLinkAget;
        private AveCheckBox SiteBinAgent;
        private AveCheckBox eDiscovery;
        private PictureBox pictureBoxtest;
        private AveCheckBox cbRCSelectAll;
        private AveCheckBox cbComplianceSelectAll;
        private AveCheckBox cbPanelDataProSelectAll;
        private AveCheckBox cbMigrationSelectAll;
        private AveCheckBox cbAdminSelectAll;
        private Label panelAgentType07_LB_Storage;
        private Panel panelAgentType07_PanelStorage;
        private AveCheckBox cbStorageSeletAll;
        private AveCheckBox ConnectorAgent;
        private AveCheckBox ExtenderAgent;
        private AveCheckBox FileshareAgent;
        private AveCheckBox MultimediaAgent;
        /// <summary>
        /// Kept apart from hasWebService, and like the other has* flags it starts false.
        /// </summary>
        private bool hasWebServicePhysicalFile = false;
        private AveCheckBox CB_RC_SilverlightMIME;
        private AveCheckBox CB_RC_DownloadRanking;
        private AveCheckBox checkBox2;
        private AveCheckBox EMCforSP2007Agent;
        private AveCheckBox EMCforEMCDoc;
        private Panel panel1;
    }
}

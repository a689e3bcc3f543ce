#region Using Directives
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using System.Globalization;
#endregion

namespace ElbeTix
{
    public class YNForm : System.Windows.Forms.Form
    {
        private System.Drawing.Point prevLeftClick;
        private ElbeTix.AveButton YNForm_BT_OK;
        public System.Windows.Forms.Label YNForm_LB_ErrorMessage;
        private ElbeTix.AveButton YNForm_BT_NO;

        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.Container components = null;
        private CultureInfo culture=null;
        /// <summary>
        /// if click yes ,isNext=true;else ,isNext=false;
        /// </summary>
        public static bool isNext = true; 

        /// <summary>
        /// if to uninstall thec SharePoint Search Service.
        /// </summary>
        public static bool isArchiverSearch = false;

        /// <summary>
        ///if to check report alalysic
        /// </summary>
        public static bool isCheckReportCenter = true;

        /// <summary>
        /// Choice whether to ignore port is occupied
        /// </summary>
        public static bool isIgnorePort = false;
        /// <summary>
        /// Choice whether to remove rbs
        /// </summary>
        public static bool isUninstallRBS = false;

        /// <summary>
        /// If click yes,The Agent Install will roll back. If Click No, The Agent Install will not roll back. 
        /// </summary>
        public static bool isRollback = false;


        public static System.Resources.ResourceManager rm = null;
        
        public YNForm()
        {
            if (Form1.Language == "Japanese")
            {
                rm = new System.Resources.ResourceManager("ConfigVaultClient.AveLanguage.Japanese", typeof(Form1).Assembly);
            }
            else
            {
                rm = new System.Resources.ResourceManager("ConfigVaultClient.AveLanguage.English", typeof(Form1).Assembly);
            }
            //
            // Required for Windows Form Designer support
            //			
            this.InitializeComponent();
            BitmapRegion.CreateControlRegion(this, "YNForm");
        }

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (components != null)
                {
                    components.Dispose();
                }
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(YNForm));
            this.YNForm_LB_ErrorMessage = new System.Windows.Forms.Label();
            this.YNForm_BT_NO = new ElbeTix.AveButton();
            this.YNForm_BT_OK = new ElbeTix.AveButton();
            this.SuspendLayout();
            // 
            // YNForm_LB_ErrorMessage
            // 
            this.YNForm_LB_ErrorMessage.BackColor = System.Drawing.Color.Transparent;
            this.YNForm_LB_ErrorMessage.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
            this.YNForm_LB_ErrorMessage.ForeColor = System.Drawing.Color.White;
            this.YNForm_LB_ErrorMessage.Location = new System.Drawing.Point(88, 44);
            this.YNForm_LB_ErrorMessage.Name = "YNForm_LB_ErrorMessage";
            this.YNForm_LB_ErrorMessage.Size = new System.Drawing.Size(390, 77);
            this.YNForm_LB_ErrorMessage.TabIndex = 0;
            this.YNForm_LB_ErrorMessage.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.YNForm_LB_ErrorMessage.Click += new System.EventHandler(this.YNForm_LB_ErrorMessage_Click);
            // 
            // YNForm_BT_NO
            // 
            this.YNForm_BT_NO.BackColor = System.Drawing.Color.Transparent;
            this.YNForm_BT_NO.BaseColor = System.Drawing.Color.FromArgb(((System.Byte)(119)), ((System.Byte)(161)), ((System.Byte)(228)));
            this.YNForm_BT_NO.ButtonColor = System.Drawing.Color.FromArgb(((System.Byte)(119)), ((System.Byte)(161)), ((System.Byte)(228)));
            this.YNForm_BT_NO.ButtonText = "";
            this.YNForm_BT_NO.CornerRadius = 4;
            this.YNForm_BT_NO.GlowColor = System.Drawing.Color.White;
            this.YNForm_BT_NO.Image = ((System.Drawing.Image)(resources.GetObject("YNForm_BT_NO.Image")));
            this.YNForm_BT_NO.ImageAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.YNForm_BT_NO.ImageSize = new System.Drawing.Size(66, 21);
            this.YNForm_BT_NO.Location = new System.Drawing.Point(284, 126);
            this.YNForm_BT_NO.Name = "YNForm_BT_NO";
            this.YNForm_BT_NO.Size = new System.Drawing.Size(66, 21);
            this.YNForm_BT_NO.TabIndex = 1;
            this.YNForm_BT_NO.TabStop = false;
            this.YNForm_BT_NO.Click += new System.EventHandler(this.YNForm_BT_NO_Click);
            // 
            // YNForm_BT_OK
            // 
            this.YNForm_BT_OK.BackColor = System.Drawing.Color.Transparent;
            this.YNForm_BT_OK.BaseColor = System.Drawing.Color.FromArgb(((System.Byte)(119)), ((System.Byte)(161)), ((System.Byte)(228)));
            this.YNForm_BT_OK.ButtonColor = System.Drawing.Color.FromArgb(((System.Byte)(119)), ((System.Byte)(161)), ((System.Byte)(228)));
            this.YNForm_BT_OK.ButtonText = "";
            this.YNForm_BT_OK.CornerRadius = 4;
            this.YNForm_BT_OK.GlowColor = System.Drawing.Color.White;
            this.YNForm_BT_OK.Image = ((System.Drawing.Image)(resources.GetObject("YNForm_BT_OK.Image")));
            this.YNForm_BT_OK.ImageAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.YNForm_BT_OK.ImageSize = new System.Drawing.Size(66, 21);
            this.YNForm_BT_OK.Location = new System.Drawing.Point(156, 127);
            this.YNForm_BT_OK.Name = "YNForm_BT_OK";
            this.YNForm_BT_OK.Size = new System.Drawing.Size(66, 21);
            this.YNForm_BT_OK.TabIndex = 0;
            this.YNForm_BT_OK.TabStop = false;
            this.YNForm_BT_OK.Click += new System.EventHandler(this.YNForm_BT_OK_Click);
            // 
            // YNForm
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Inherit;
            this.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("$this.BackgroundImage")));
            this.ClientSize = new System.Drawing.Size(512, 165);
            this.Controls.Add(this.YNForm_BT_NO);
            this.Controls.Add(this.YNForm_LB_ErrorMessage);
            this.Controls.Add(this.YNForm_BT_OK);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "YNForm";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "YNForm";
            this.TopMost = true;
            this.Load += new System.EventHandler(this.YNForm_Load);
            this.MouseMove += new System.Windows.Forms.MouseEventHandler(this.YNForm_MouseMove);
            this.ResumeLayout(false);

        }

        #region SkinLocation judge user's click local
        private bool isFirst = true;
        /// <summary>
        /// avoid move Twicely
        /// </summary>
        private bool toBlock = true;
        #endregion

        #region YNForm_Load 
        private System.Reflection.Assembly assembly = System.Reflection.Assembly.GetExecutingAssembly();
        private void YNForm_Load(object sender, System.EventArgs e)
        {
            try
            {
                this.BackgroundImage = System.Drawing.Image.FromStream(assembly.GetManifestResourceStream(rm.GetString("L0072", culture)));
                YNForm_BT_OK.Image = System.Drawing.Image.FromStream(assembly.GetManifestResourceStream(rm.GetString("L0044", culture)));
                YNForm_BT_NO.Image = System.Drawing.Image.FromStream(assembly.GetManifestResourceStream(rm.GetString("L0045", culture)));
            }
            catch { }
        }
        #endregion

        #region YNForm_BT_OK_Click
        private void YNForm_BT_OK_Click(object sender, System.EventArgs e)
        {
            if (YNForm_LB_ErrorMessage.Text.IndexOf("The Agent cannot connect to the DocAve Manager - Control Service.This service may currently be down.Do you wish to continue?") != -1
                || YNForm_LB_ErrorMessage.Text.IndexOf("エージェントがDocAveマネージャーへ接続できません。コントロール サービスが停止中の可能性があります。続行しますか？") != -1)
            {
                isNext = true;
                Close();
            }
            else if(YNForm_LB_ErrorMessage.Text == "Warning: Enabling Extension Archiver requires an IIS restart to install.Your SharePoint environment will be unavailable during this process.Do you still want to proceed? if you select 'NO',you should restart IIS later to make sure all features in Extension Archiver are available.")
            {
                isNext = true;
                Close();
            }
            else if (YNForm_LB_ErrorMessage.Text == "Is it the last archiving server in the farm and need to remove the archiving search solution from the farm?")
            {
                isArchiverSearch = true;
                Close();
            }
            else if (YNForm_LB_ErrorMessage.Text == rm.GetString("L0137", culture))
            {
                isNext = true;
                Close();
            }
            else if (YNForm_LB_ErrorMessage.Text.IndexOf("The IIS log setting will be changed if") != -1
                     || YNForm_LB_ErrorMessage.Text.IndexOf("この機能を選択すると、IIS") != -1)
            {
                isCheckReportCenter = true;
                Close();
            }
            else if (YNForm_LB_ErrorMessage.Text.IndexOf("Do you also want to uninstall RBS_x64.msi?") != -1
                   || YNForm_LB_ErrorMessage.Text.IndexOf("Do you also want to uninstall RBS_x64.msi?") != -1)
            {
                isUninstallRBS = true;
                Close();
            }
            else if (YNForm_LB_ErrorMessage.Text.IndexOf("DocAve Agent's Port") != -1
                 || YNForm_LB_ErrorMessage.Text.IndexOf("DocAve Archive's Port") != -1
                 || YNForm_LB_ErrorMessage.Text.IndexOf("DocAveエージェント ポート") != -1
                 || YNForm_LB_ErrorMessage.Text.IndexOf("DocAveアーカイバポート") != -1)
            {
                isIgnorePort = true;
                Close();
            }
            else
            {
                Close();
            }
        }
        #endregion

        #region YNForm_LB_ErrorMessage_Click 
        private void YNForm_LB_ErrorMessage_Click(object sender, System.EventArgs e)
        {

        }
        #endregion

        #region YNForm_BT_NO_Click
        private void YNForm_BT_NO_Click(object sender, System.EventArgs e)
        {
            if (YNForm_LB_ErrorMessage.Text.IndexOf("The Agent cannot connect to the DocAve Manager - Control Service.This service may currently be down.Do you wish to continue?") != -1
                || YNForm_LB_ErrorMessage.Text.IndexOf("エージェントがDocAveマネージャーへ接続できません。コントロール サービスが停止中の可能性があります。続行しますか？") != -1)
            {
                isNext = false;
                Close();
            }
            else if (YNForm_LB_ErrorMessage.Text == "Warning: Enabling Extension Archiver requires an IIS restart to install.Your SharePoint environment will be unavailable during this process.Do you still want to proceed? if you select 'NO',you should restart IIS later to make sure all features in Extension Archiver are available.")
            {
                isNext = false;
                Close();
            }
            else if (YNForm_LB_ErrorMessage.Text == "Is it the last archiving server in the farm and need to remove the archiving search solution from the farm?")
            {
                isArchiverSearch = false;
                Close();
            }
            else if (YNForm_LB_ErrorMessage.Text == rm.GetString("L0137", culture))
            {
                isNext = false; 
                Close();
            }
            else if (YNForm_LB_ErrorMessage.Text.IndexOf("The IIS log setting will be changed if") != -1
                     || YNForm_LB_ErrorMessage.Text.IndexOf("") != -1)
            {
                isCheckReportCenter = false;
                Close();
            }
            else if (YNForm_LB_ErrorMessage.Text.IndexOf("Do you also want to uninstall RBS_x64.msi?") != -1
                   || YNForm_LB_ErrorMessage.Text.IndexOf("Do you also want to uninstall RBS_x64.msi?") != -1)
            {
                isUninstallRBS = false;
                Close();
            }
            else if (YNForm_LB_ErrorMessage.Text.IndexOf("DocAve Agent's Port") != -1
               || YNForm_LB_ErrorMessage.Text.IndexOf("DocAve Archive's Port") != -1
               || YNForm_LB_ErrorMessage.Text.IndexOf("DocAveエージェント ポート") != -1
               || YNForm_LB_ErrorMessage.Text.IndexOf("DocAveアーカイバポート") != -1)
            {
                isIgnorePort = false;
                Close();
            }
            else if(YNForm_LB_ErrorMessage.Text==rm.GetString("L0157", culture)||
                    YNForm_LB_ErrorMessage.Text==rm.GetString("L0120", culture))
            {
                isRollback = true;
                Close();
            }
            else
            {
                Close();
            }
        }
        #endregion

        #region SkinLocation authorizes mouse move
        private void YNForm_MouseMove(object sender, System.Windows.Forms.MouseEventArgs e)
        {
            if (e.Button == MouseButtons.Left)
            {
                if (isFirst)
                {
                    prevLeftClick = new Point(e.X, e.Y);
                    isFirst = false;

                }
                else
                {
                    if (!toBlock)
                    {
                        this.Location = new Point(this.Location.X + e.X - prevLeftClick.X, this.Location.Y + e.Y - prevLeftClick.Y);
                    }
                    toBlock = !toBlock;
                }
            }
            else
            {
                isFirst = true;
            }
        }
        #endregion
    }
}

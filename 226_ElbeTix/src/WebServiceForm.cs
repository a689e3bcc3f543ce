using System;
using System.Drawing;
using System.Windows.Forms;

namespace ElbeTix
{
    /// <summary>
    /// Takes the account and URL the web service runs with. OK stores them in the static fields
    /// ConfigWebService reads and sets Form1.wsConfigOKorCancel to 1; Cancel sets it to 0.
    /// </summary>
    public class WebServiceForm : Form
    {
        public static bool flag_eDiscovery = false;
        public static bool flag_Replicator = false;
        public static bool isReplicator = false;
        public static string eDisDllPath = "";
        public static string DomainValue = "";
        public static string UserNameValue = "";
        public static string PasswordValue = "";
        public static string WebServiceURLValue = "";

        private AveCheckBox WebServiceForm_CB_Replicator;
        private TextBox WebServiceForm_TB_URL;
        private TextBox WebServiceForm_TB_Domain;
        private TextBox WebServiceForm_TB_UserName;
        private TextBox WebServiceForm_TB_Password;
        private Label WebServiceForm_LB_URL;
        private Label WebServiceForm_LB_Domain;
        private Label WebServiceForm_LB_UserName;
        private Label WebServiceForm_LB_Password;
        private AveButton WebServiceForm_BT_OK;
        private AveButton WebServiceForm_BT_Cancel;
        private System.Reflection.Assembly assembly = System.Reflection.Assembly.GetExecutingAssembly();

        public WebServiceForm()
        {
            this.WebServiceForm_CB_Replicator = new AveCheckBox();
            this.WebServiceForm_TB_URL = new TextBox();
            this.WebServiceForm_TB_Domain = new TextBox();
            this.WebServiceForm_TB_UserName = new TextBox();
            this.WebServiceForm_TB_Password = new TextBox();
            this.WebServiceForm_LB_URL = new Label();
            this.WebServiceForm_LB_Domain = new Label();
            this.WebServiceForm_LB_UserName = new Label();
            this.WebServiceForm_LB_Password = new Label();
            this.WebServiceForm_BT_OK = new AveButton();
            this.WebServiceForm_BT_Cancel = new AveButton();
            this.SuspendLayout();
            this.WebServiceForm_CB_Replicator.Location = new Point(40, 40);
            this.WebServiceForm_CB_Replicator.Size = new Size(300, 20);
            this.WebServiceForm_CB_Replicator.CheckedChanged += new EventHandler(this.WebServiceForm_CB_Replicator_CheckedChanged);
            Label[] labels = { WebServiceForm_LB_URL, WebServiceForm_LB_Domain, WebServiceForm_LB_UserName, WebServiceForm_LB_Password };
            TextBox[] boxes = { WebServiceForm_TB_URL, WebServiceForm_TB_Domain, WebServiceForm_TB_UserName, WebServiceForm_TB_Password };
            for (int i = 0; i < boxes.Length; i++)
            {
                labels[i].BackColor = Color.Transparent;
                labels[i].Location = new Point(40, 72 + i * 28);
                labels[i].Size = new Size(130, 20);
                boxes[i].Location = new Point(180, 70 + i * 28);
                boxes[i].Size = new Size(280, 20);
                boxes[i].Enabled = false;
                this.Controls.Add(labels[i]);
                this.Controls.Add(boxes[i]);
            }
            this.WebServiceForm_TB_Password.PasswordChar = '*';
            this.WebServiceForm_BT_OK.Location = new Point(300, 190);
            this.WebServiceForm_BT_OK.Size = new Size(75, 23);
            this.WebServiceForm_BT_OK.Click += new EventHandler(this.WebServiceForm_BT_OK_Click);
            this.WebServiceForm_BT_Cancel.Location = new Point(390, 190);
            this.WebServiceForm_BT_Cancel.Size = new Size(75, 23);
            this.WebServiceForm_BT_Cancel.Click += new EventHandler(this.WebServiceForm_BT_Cancel_Click);
            this.ClientSize = new Size(512, 230);
            this.Controls.Add(this.WebServiceForm_CB_Replicator);
            this.Controls.Add(this.WebServiceForm_BT_OK);
            this.Controls.Add(this.WebServiceForm_BT_Cancel);
            this.FormBorderStyle = FormBorderStyle.None;
            this.StartPosition = FormStartPosition.CenterScreen;
            this.Load += new EventHandler(this.WebServiceForm_Load);
            this.ResumeLayout(false);
        }

        private void WebServiceForm_Load(object sender, EventArgs e)
        {
            try
            {
                this.BackgroundImage = Image.FromStream(assembly.GetManifestResourceStream(Form1.rm.GetString("L0072", Form1.culture)));
                WebServiceForm_BT_OK.Image = Image.FromStream(assembly.GetManifestResourceStream(Form1.rm.GetString("L0044", Form1.culture)));
                WebServiceForm_BT_Cancel.Image = Image.FromStream(assembly.GetManifestResourceStream(Form1.rm.GetString("L0045", Form1.culture)));
                WebServiceForm_CB_Replicator.Text = Form1.rm.GetString("L0164", Form1.culture);
                WebServiceForm_LB_URL.Text = Form1.rm.GetString("L0165", Form1.culture);
                WebServiceForm_LB_Domain.Text = Form1.rm.GetString("L0166", Form1.culture);
                WebServiceForm_LB_UserName.Text = Form1.rm.GetString("L0167", Form1.culture);
                WebServiceForm_LB_Password.Text = Form1.rm.GetString("L0168", Form1.culture);
            }
            catch { }
            // The replicator account is offered only where the replicator module is installed.
            WebServiceForm_CB_Replicator.Enabled = flag_Replicator;
            WebServiceForm_CB_Replicator.Checked = flag_Replicator && isReplicator;
            WebServiceForm_TB_URL.Text = WebServiceURLValue;
            WebServiceForm_TB_Domain.Text = DomainValue;
            WebServiceForm_TB_UserName.Text = UserNameValue;
        }

        private void WebServiceForm_CB_Replicator_CheckedChanged(object sender, EventArgs e)
        {
            bool on = WebServiceForm_CB_Replicator.Checked;
            WebServiceForm_TB_URL.Enabled = on;
            WebServiceForm_TB_Domain.Enabled = on;
            WebServiceForm_TB_UserName.Enabled = on;
            WebServiceForm_TB_Password.Enabled = on;
        }

        private void WebServiceForm_BT_OK_Click(object sender, EventArgs e)
        {
            isReplicator = WebServiceForm_CB_Replicator.Checked;
            WebServiceURLValue = WebServiceForm_TB_URL.Text;
            DomainValue = WebServiceForm_TB_Domain.Text;
            UserNameValue = WebServiceForm_TB_UserName.Text;
            PasswordValue = WebServiceForm_TB_Password.Text;
            Form1.wsConfigOKorCancel = 1;
            Close();
        }

        private void WebServiceForm_BT_Cancel_Click(object sender, EventArgs e)
        {
            Form1.wsConfigOKorCancel = 0;
            Close();
        }
    }
}

using System;
using System.Drawing;
using System.Windows.Forms;

namespace ElbeTix
{
    /// <summary>
    /// Asks whether RBS is to be installed: Yes sets installRBS to "yes", No to "no".
    /// </summary>
    public class RBSISForm : Form
    {
        public Label ErrorForm_LB_ErrorMessage;
        private AveButton RBSISForm_BT_OK;
        private AveButton RBSISForm_BT_NO;
        public static string installRBS = "no";
        private System.Reflection.Assembly assembly = System.Reflection.Assembly.GetExecutingAssembly();

        public RBSISForm()
        {
            this.ErrorForm_LB_ErrorMessage = new Label();
            this.RBSISForm_BT_OK = new AveButton();
            this.RBSISForm_BT_NO = new AveButton();
            this.SuspendLayout();
            this.ErrorForm_LB_ErrorMessage.BackColor = Color.Transparent;
            this.ErrorForm_LB_ErrorMessage.Location = new Point(40, 50);
            this.ErrorForm_LB_ErrorMessage.Size = new Size(430, 90);
            this.RBSISForm_BT_OK.Location = new Point(300, 150);
            this.RBSISForm_BT_OK.Size = new Size(75, 23);
            this.RBSISForm_BT_OK.Click += new EventHandler(this.RBSISForm_BT_OK_Click);
            this.RBSISForm_BT_NO.Location = new Point(390, 150);
            this.RBSISForm_BT_NO.Size = new Size(75, 23);
            this.RBSISForm_BT_NO.Click += new EventHandler(this.RBSISForm_BT_NO_Click);
            this.ClientSize = new Size(512, 190);
            this.Controls.Add(this.RBSISForm_BT_NO);
            this.Controls.Add(this.RBSISForm_BT_OK);
            this.Controls.Add(this.ErrorForm_LB_ErrorMessage);
            this.FormBorderStyle = FormBorderStyle.None;
            this.StartPosition = FormStartPosition.CenterScreen;
            this.Load += new EventHandler(this.RBSISForm_Load);
            this.ResumeLayout(false);
            BitmapRegion.CreateControlRegion(this, "YNForm");
        }

        private void RBSISForm_Load(object sender, EventArgs e)
        {
            try
            {
                this.BackgroundImage = Image.FromStream(assembly.GetManifestResourceStream(Form1.rm.GetString("L0072", Form1.culture)));
                RBSISForm_BT_OK.Image = Image.FromStream(assembly.GetManifestResourceStream(Form1.rm.GetString("L0044", Form1.culture)));
                RBSISForm_BT_NO.Image = Image.FromStream(assembly.GetManifestResourceStream(Form1.rm.GetString("L0045", Form1.culture)));
                if (ErrorForm_LB_ErrorMessage.Text == "")
                {
                    ErrorForm_LB_ErrorMessage.Text = Form1.rm.GetString("L0162", Form1.culture);
                }
            }
            catch { }
        }

        /// <summary>
        /// Shows the dialog again, telling that the RBS package is missing.
        /// </summary>
        public void SetErrorForm_LB_ErrorMessage()
        {
            ErrorForm_LB_ErrorMessage.Text = Form1.rm.GetString("L0163", Form1.culture);
            RBSISForm_BT_NO.Visible = false;
            ShowDialog();
        }

        private void RBSISForm_BT_OK_Click(object sender, EventArgs e)
        {
            installRBS = "yes";
            Close();
        }

        private void RBSISForm_BT_NO_Click(object sender, EventArgs e)
        {
            installRBS = "no";
            Close();
        }
    }
}

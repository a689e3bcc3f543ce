using System;
using System.Drawing;
using System.Windows.Forms;

namespace ElbeTix
{
    /// <summary>
    /// Asks whether IIS may be restarted now; Yes sets isNext, No clears it.
    /// </summary>
    public class IISYNForm : Form
    {
        public Label YNForm_LB_ErrorMessage;
        private AveButton YNForm_BT_OK;
        private AveButton YNForm_BT_NO;
        /// <summary>
        /// if click yes, isNext=true; else, isNext=false;
        /// </summary>
        public static bool isNext = false;
        private System.Reflection.Assembly assembly = System.Reflection.Assembly.GetExecutingAssembly();

        public IISYNForm()
        {
            this.YNForm_LB_ErrorMessage = new Label();
            this.YNForm_BT_OK = new AveButton();
            this.YNForm_BT_NO = new AveButton();
            this.SuspendLayout();
            this.YNForm_LB_ErrorMessage.BackColor = Color.Transparent;
            this.YNForm_LB_ErrorMessage.Location = new Point(40, 50);
            this.YNForm_LB_ErrorMessage.Size = new Size(430, 90);
            this.YNForm_BT_OK.Location = new Point(300, 150);
            this.YNForm_BT_OK.Size = new Size(75, 23);
            this.YNForm_BT_OK.Click += new EventHandler(this.YNForm_BT_OK_Click);
            this.YNForm_BT_NO.Location = new Point(390, 150);
            this.YNForm_BT_NO.Size = new Size(75, 23);
            this.YNForm_BT_NO.Click += new EventHandler(this.YNForm_BT_NO_Click);
            this.ClientSize = new Size(512, 190);
            this.Controls.Add(this.YNForm_BT_NO);
            this.Controls.Add(this.YNForm_BT_OK);
            this.Controls.Add(this.YNForm_LB_ErrorMessage);
            this.FormBorderStyle = FormBorderStyle.None;
            this.StartPosition = FormStartPosition.CenterScreen;
            this.Load += new EventHandler(this.IISYNForm_Load);
            this.ResumeLayout(false);
            BitmapRegion.CreateControlRegion(this, "YNForm");
        }

        private void IISYNForm_Load(object sender, EventArgs e)
        {
            try
            {
                this.BackgroundImage = Image.FromStream(assembly.GetManifestResourceStream(Form1.rm.GetString("L0072", Form1.culture)));
                YNForm_BT_OK.Image = Image.FromStream(assembly.GetManifestResourceStream(Form1.rm.GetString("L0044", Form1.culture)));
                YNForm_BT_NO.Image = Image.FromStream(assembly.GetManifestResourceStream(Form1.rm.GetString("L0045", Form1.culture)));
            }
            catch { }
        }

        private void YNForm_BT_OK_Click(object sender, EventArgs e)
        {
            isNext = true;
            Close();
        }

        private void YNForm_BT_NO_Click(object sender, EventArgs e)
        {
            isNext = false;
            Close();
        }
    }
}

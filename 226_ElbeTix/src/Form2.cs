using System;
using System.Drawing;
using System.Windows.Forms;

namespace ElbeTix
{
    /// <summary>
    /// Tells the user the configuration is saved; OK closes it.
    /// </summary>
    public class Form2 : Form
    {
        public Label Form2_LB_Message;
        private AveButton Form2_BT_OK;
        private System.Reflection.Assembly assembly = System.Reflection.Assembly.GetExecutingAssembly();

        public Form2()
        {
            this.Form2_LB_Message = new Label();
            this.Form2_BT_OK = new AveButton();
            this.SuspendLayout();
            this.Form2_LB_Message.BackColor = Color.Transparent;
            this.Form2_LB_Message.Location = new Point(40, 50);
            this.Form2_LB_Message.Size = new Size(430, 90);
            this.Form2_BT_OK.Location = new Point(390, 150);
            this.Form2_BT_OK.Size = new Size(75, 23);
            this.Form2_BT_OK.Click += new EventHandler(this.Form2_BT_OK_Click);
            this.ClientSize = new Size(512, 190);
            this.Controls.Add(this.Form2_BT_OK);
            this.Controls.Add(this.Form2_LB_Message);
            this.FormBorderStyle = FormBorderStyle.None;
            this.StartPosition = FormStartPosition.CenterScreen;
            this.Load += new EventHandler(this.Form2_Load);
            this.ResumeLayout(false);
            BitmapRegion.CreateControlRegion(this, "ErrorForm");
        }

        private void Form2_Load(object sender, EventArgs e)
        {
            try
            {
                this.BackgroundImage = Image.FromStream(assembly.GetManifestResourceStream(Form1.rm.GetString("L0064", Form1.culture)));
                Form2_BT_OK.Image = Image.FromStream(assembly.GetManifestResourceStream(Form1.rm.GetString("L0044", Form1.culture)));
                Form2_LB_Message.Text = Form1.rm.GetString("L0161", Form1.culture);
            }
            catch { }
        }

        private void Form2_BT_OK_Click(object sender, EventArgs e)
        {
            Close();
        }
    }
}

/*
 * Shows a borderless, centered error dialog with a public message label for callers to fill and
 * one button that closes it. The constructor picks a Japanese or English resource table from
 * Form1.Language before it builds the controls. On Load, that table gives the name of an embedded
 * image that replaces the designer background. With no title bar, left-button mouse moves over the
 * form drag the window.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Data;
using System.Globalization;
using System.Resources;
using System.Text;
using System.Windows.Forms;

namespace ElbeTix
{
    public class ErrorForm : Form
    {
        #region Field
        /// <summary>
        /// Public so the caller can set the message text before showing the form.
        /// </summary>
        public Label ErrorForm_LB_ErrorMessage;
        private AveButton ErrorForm_BT_OK;
        private Container components = null;
        /// <summary>
        /// Static, so each new instance replaces the table shared by every ErrorForm. Any
        /// Form1.Language value other than "Japanese" falls back to English.
        /// </summary>
        public static ResourceManager rm;
        CultureInfo culture;
        public ErrorForm()
        {
            if (Form1.Language == "Japanese")
            {
                rm = new ResourceManager("ConfigVaultClient.AveLanguage.Japanese", typeof(Form1).Assembly);
            }
            else
            {
                rm = new ResourceManager("ConfigVaultClient.AveLanguage.English", typeof(Form1).Assembly);
            }
            InitializeComponent();
            BitmapRegion.CreateControlRegion(this, "ErrorForm");
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ErrorForm));
            this.ErrorForm_LB_ErrorMessage = new System.Windows.Forms.Label();
            this.ErrorForm_BT_OK = new AveButton();
            this.SuspendLayout();
            // 
            // ErrorForm_LB_ErrorMessage
            // 
            this.ErrorForm_LB_ErrorMessage.BackColor = System.Drawing.Color.Transparent;
            this.ErrorForm_LB_ErrorMessage.ForeColor = System.Drawing.Color.White;
            this.ErrorForm_LB_ErrorMessage.Location = new System.Drawing.Point(96, 39);
            this.ErrorForm_LB_ErrorMessage.Name = "ErrorForm_LB_ErrorMessage";
            this.ErrorForm_LB_ErrorMessage.Size = new System.Drawing.Size(371, 79);
            this.ErrorForm_LB_ErrorMessage.TabIndex = 0;
            this.ErrorForm_LB_ErrorMessage.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // ErrorForm_BT_OK
            // 
            this.ErrorForm_BT_OK.BackColor = System.Drawing.Color.Transparent;
            this.ErrorForm_BT_OK.BaseColor = System.Drawing.Color.FromArgb(((int)(((byte)(119)))), ((int)(((byte)(161)))), ((int)(((byte)(228)))));
            this.ErrorForm_BT_OK.ButtonColor = System.Drawing.Color.FromArgb(((int)(((byte)(119)))), ((int)(((byte)(161)))), ((int)(((byte)(228)))));
            this.ErrorForm_BT_OK.ButtonText = "";
            this.ErrorForm_BT_OK.CornerRadius = 5;
            this.ErrorForm_BT_OK.Cursor = System.Windows.Forms.Cursors.Hand;
            this.ErrorForm_BT_OK.GlowColor = System.Drawing.Color.White;
            this.ErrorForm_BT_OK.HighlightColor = System.Drawing.Color.Transparent;
            this.ErrorForm_BT_OK.Image = ((System.Drawing.Image)(resources.GetObject("ErrorForm_BT_OK.Image")));
            this.ErrorForm_BT_OK.ImageAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.ErrorForm_BT_OK.ImageSize = new System.Drawing.Size(74, 22);
            this.ErrorForm_BT_OK.Location = new System.Drawing.Point(204, 126);
            this.ErrorForm_BT_OK.Name = "ErrorForm_BT_OK";
            this.ErrorForm_BT_OK.Size = new System.Drawing.Size(80, 24);
            this.ErrorForm_BT_OK.TabIndex = 0;
            this.ErrorForm_BT_OK.TabStop = false;
            this.ErrorForm_BT_OK.Click += new System.EventHandler(this.ErrorForm_BT_OK_Click);
            // 
            // ErrorForm
            // 
            this.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("$this.BackgroundImage")));
            this.ClientSize = new System.Drawing.Size(512, 164);
            this.Controls.Add(this.ErrorForm_LB_ErrorMessage);
            this.Controls.Add(this.ErrorForm_BT_OK);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Name = "ErrorForm";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "ErrorForm";
            this.Load += new System.EventHandler(this.ErrorForm_Load);
            this.MouseMove += new System.Windows.Forms.MouseEventHandler(this.ErrorForm_MouseMove);
            this.ResumeLayout(false);

        }

        #endregion

        #region Other

        /// <summary>
        /// Drag state: the grab point in client coordinates, whether one is recorded yet, and a
        /// flag that alternates so only every other move shifts the form.
        /// </summary>
        System.Drawing.Point prevLeftClick;
        bool isFirst = true;
        bool toBlock = true;

        System.Reflection.Assembly assembly = System.Reflection.Assembly.GetExecutingAssembly();

        private void ErrorForm_Load(object sender, EventArgs e)
        {
            // The looked-up string names a manifest resource, so the background image follows the
            // chosen language.
            this.BackgroundImage = Image.FromStream(assembly.GetManifestResourceStream(rm.GetString("L0064", culture)));
        }

        private void ErrorForm_BT_OK_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        private void ErrorForm_MouseMove(object sender, MouseEventArgs e)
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
                    // Example: a grab at (10,10) skips the next move, then a move reported at
                    // (14,12) shifts the form by (4,2). toBlock is not reset on release, so the
                    // skip pattern carries into the next drag.
                    if (!toBlock)
                    {
                        this.Location = new Point(this.Location.X + (e.X - prevLeftClick.X), this.Location.Y + (e.Y - prevLeftClick.Y));
                    }
                    toBlock = !toBlock;
                }
            }
            else
            {
                // A move without the left button clears the grab, so the next drag records a fresh
                // point.
                isFirst = true;
            }
        }
        #endregion
    }
}

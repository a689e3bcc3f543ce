/*
 * Shows a borderless warning dialog that describes two entries, each with a name, a path and a
 * reason. The constructor picks the Japanese or English string table from Form1.Language, builds
 * the designer controls and clips the window to the "DoubleMessageForm" outline from BitmapRegion.
 * On Load, each label's placeholder text is replaced with localized strings, the two path labels
 * get GetParameter.GetWebSitePhysicalPath() as a prefix, and the background image is read from a
 * manifest resource whose name comes from the string table. The form has no title bar, so
 * ErrorForm_MouseMove lets a left-button drag move it, and OK closes it.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using System.Globalization;
using System.Resources;
using System.Reflection;

namespace ElbeTix
{
	/// <summary>
	/// Form for display about error information .
	/// </summary>
	public class ArchiverWarningForm : System.Windows.Forms.Form
	{
		/// <summary>
		/// isFirst marks that the next left-button move starts a drag. toBlock makes only every
		/// second move event shift the window.
		/// </summary>
		private bool isFirst=true;
		private bool toBlock=true;
		private AveButton ErrorForm_BT_OK;
		private System.Drawing.Point prevLeftClick;
		public System.Windows.Forms.Label ErrorForm_LB_ErrorMessage;
		public System.Windows.Forms.Label ErrorForm_LB_Name1;
		public System.Windows.Forms.Label ErrorForm_LB_Name2;
		public System.Windows.Forms.Label ErrorForm_LB_URL1;
		public System.Windows.Forms.Label ErrorForm_LB_URL2;
		public System.Windows.Forms.Label ErrorForm_LB_Reason1;
		public System.Windows.Forms.Label ErrorForm_LB_Reason2;
		public System.Windows.Forms.Label ErrorForm_LB_NameValue1;
		public System.Windows.Forms.Label ErrorForm_LB_URLValue1;
		public System.Windows.Forms.Label ErrorForm_LB_ReasonValue1;
		public System.Windows.Forms.Label ErrorForm_LB_NameValue2;
		public System.Windows.Forms.Label ErrorForm_LB_URLValue2;
		public System.Windows.Forms.Label ErrorForm_LB_ReasonValue2;
		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.Container components = null;

		/// <summary>
		/// Static, so each new instance replaces the table for all instances. The constructor sets
		/// it before Load reads it.
		/// </summary>
		public static ResourceManager rm;
		/// <summary>
		/// Left null, so every GetString call falls back to the thread's current UI culture.
		/// </summary>
		private CultureInfo culture;
		private Assembly assembly = System.Reflection.Assembly.GetExecutingAssembly();

		public ArchiverWarningForm()
		{
			// Only the exact value "Japanese" selects the Japanese table; any other value,
			// including null, gives English.
			if (Form1.Language == "Japanese")
			{
				rm = new ResourceManager("ConfigVaultClient.AveLanguage.Japanese", typeof(Form1).Assembly);
			}
			else
			{
				rm = new ResourceManager("ConfigVaultClient.AveLanguage.English", typeof(Form1).Assembly);
			}
			InitializeComponent();
			// Clips the window to the 512-pixel-wide outline with rounded top corners that is
			// defined for "DoubleMessageForm".
			BitmapRegion.CreateControlRegion(this, "DoubleMessageForm");
		}

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if(components != null)
				{
					components.Dispose();
				}
			}

			base.Dispose( disposing );
		}
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ArchiverWarningForm));
			this.ErrorForm_LB_ErrorMessage = new System.Windows.Forms.Label();
			this.ErrorForm_BT_OK = new ElbeTix.AveButton();
			this.ErrorForm_LB_Name1 = new System.Windows.Forms.Label();
			this.ErrorForm_LB_Name2 = new System.Windows.Forms.Label();
			this.ErrorForm_LB_URL1 = new System.Windows.Forms.Label();
			this.ErrorForm_LB_URL2 = new System.Windows.Forms.Label();
			this.ErrorForm_LB_Reason1 = new System.Windows.Forms.Label();
			this.ErrorForm_LB_Reason2 = new System.Windows.Forms.Label();
			this.ErrorForm_LB_NameValue1 = new System.Windows.Forms.Label();
			this.ErrorForm_LB_URLValue1 = new System.Windows.Forms.Label();
			this.ErrorForm_LB_ReasonValue1 = new System.Windows.Forms.Label();
			this.ErrorForm_LB_NameValue2 = new System.Windows.Forms.Label();
			this.ErrorForm_LB_URLValue2 = new System.Windows.Forms.Label();
			this.ErrorForm_LB_ReasonValue2 = new System.Windows.Forms.Label();
			this.SuspendLayout();
			// 
			// ErrorForm_LB_ErrorMessage
			// 
			this.ErrorForm_LB_ErrorMessage.BackColor = System.Drawing.Color.Transparent;
			this.ErrorForm_LB_ErrorMessage.ForeColor = System.Drawing.Color.White;
			this.ErrorForm_LB_ErrorMessage.Location = new System.Drawing.Point(79, 29);
			this.ErrorForm_LB_ErrorMessage.Name = "ErrorForm_LB_ErrorMessage";
			this.ErrorForm_LB_ErrorMessage.Size = new System.Drawing.Size(417, 54);
			this.ErrorForm_LB_ErrorMessage.TabIndex = 0;
			this.ErrorForm_LB_ErrorMessage.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// ErrorForm_BT_OK
			// 
			this.ErrorForm_BT_OK.BackColor = System.Drawing.Color.Transparent;
			this.ErrorForm_BT_OK.BaseColor = System.Drawing.Color.FromArgb(((System.Byte)(119)), ((System.Byte)(161)), ((System.Byte)(228)));
			this.ErrorForm_BT_OK.ButtonColor = System.Drawing.Color.FromArgb(((System.Byte)(119)), ((System.Byte)(161)), ((System.Byte)(228)));
			this.ErrorForm_BT_OK.ButtonText = "";
			this.ErrorForm_BT_OK.CornerRadius = 5;
			this.ErrorForm_BT_OK.Cursor = System.Windows.Forms.Cursors.Hand;
			this.ErrorForm_BT_OK.GlowColor = System.Drawing.Color.White;
			this.ErrorForm_BT_OK.HighlightColor = System.Drawing.Color.Transparent;
			this.ErrorForm_BT_OK.Image = ((System.Drawing.Image)(resources.GetObject("ErrorForm_BT_OK.Image")));
			this.ErrorForm_BT_OK.ImageAlign = System.Drawing.ContentAlignment.MiddleCenter;
			this.ErrorForm_BT_OK.ImageSize = new System.Drawing.Size(74, 22);
			this.ErrorForm_BT_OK.Location = new System.Drawing.Point(214, 296);
			this.ErrorForm_BT_OK.Name = "ErrorForm_BT_OK";
			this.ErrorForm_BT_OK.Size = new System.Drawing.Size(80, 24);
			this.ErrorForm_BT_OK.TabIndex = 0;
			this.ErrorForm_BT_OK.TabStop = false;
			this.ErrorForm_BT_OK.Click += new System.EventHandler(this.ErrorForm_BT_OK_Click);
			// 
			// ErrorForm_LB_Name1
			// 
			this.ErrorForm_LB_Name1.BackColor = System.Drawing.Color.Transparent;
			this.ErrorForm_LB_Name1.ForeColor = System.Drawing.Color.Gray;
			this.ErrorForm_LB_Name1.Location = new System.Drawing.Point(69, 83);
			this.ErrorForm_LB_Name1.Name = "ErrorForm_LB_Name1";
			this.ErrorForm_LB_Name1.Size = new System.Drawing.Size(67, 24);
			this.ErrorForm_LB_Name1.TabIndex = 1;
			this.ErrorForm_LB_Name1.Text = "Name:";
			this.ErrorForm_LB_Name1.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// ErrorForm_LB_Name2
			// 
			this.ErrorForm_LB_Name2.BackColor = System.Drawing.Color.Transparent;
			this.ErrorForm_LB_Name2.ForeColor = System.Drawing.Color.Gray;
			this.ErrorForm_LB_Name2.Location = new System.Drawing.Point(69, 188);
			this.ErrorForm_LB_Name2.Name = "ErrorForm_LB_Name2";
			this.ErrorForm_LB_Name2.Size = new System.Drawing.Size(67, 24);
			this.ErrorForm_LB_Name2.TabIndex = 2;
			this.ErrorForm_LB_Name2.Text = "Name:";
			this.ErrorForm_LB_Name2.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// ErrorForm_LB_URL1
			// 
			this.ErrorForm_LB_URL1.BackColor = System.Drawing.Color.Transparent;
			this.ErrorForm_LB_URL1.ForeColor = System.Drawing.Color.Gray;
			this.ErrorForm_LB_URL1.Location = new System.Drawing.Point(69, 113);
			this.ErrorForm_LB_URL1.Name = "ErrorForm_LB_URL1";
			this.ErrorForm_LB_URL1.Size = new System.Drawing.Size(67, 24);
			this.ErrorForm_LB_URL1.TabIndex = 3;
			this.ErrorForm_LB_URL1.Text = "URL:";
			this.ErrorForm_LB_URL1.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// ErrorForm_LB_URL2
			// 
			this.ErrorForm_LB_URL2.BackColor = System.Drawing.Color.Transparent;
			this.ErrorForm_LB_URL2.ForeColor = System.Drawing.Color.Gray;
			this.ErrorForm_LB_URL2.Location = new System.Drawing.Point(69, 219);
			this.ErrorForm_LB_URL2.Name = "ErrorForm_LB_URL2";
			this.ErrorForm_LB_URL2.Size = new System.Drawing.Size(67, 24);
			this.ErrorForm_LB_URL2.TabIndex = 4;
			this.ErrorForm_LB_URL2.Text = "URL:";
			this.ErrorForm_LB_URL2.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// ErrorForm_LB_Reason1
			// 
			this.ErrorForm_LB_Reason1.BackColor = System.Drawing.Color.Transparent;
			this.ErrorForm_LB_Reason1.ForeColor = System.Drawing.Color.Gray;
			this.ErrorForm_LB_Reason1.Location = new System.Drawing.Point(69, 154);
			this.ErrorForm_LB_Reason1.Name = "ErrorForm_LB_Reason1";
			this.ErrorForm_LB_Reason1.Size = new System.Drawing.Size(67, 24);
			this.ErrorForm_LB_Reason1.TabIndex = 5;
			this.ErrorForm_LB_Reason1.Text = "Reason:";
			this.ErrorForm_LB_Reason1.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// ErrorForm_LB_Reason2
			// 
			this.ErrorForm_LB_Reason2.BackColor = System.Drawing.Color.Transparent;
			this.ErrorForm_LB_Reason2.ForeColor = System.Drawing.Color.Gray;
			this.ErrorForm_LB_Reason2.Location = new System.Drawing.Point(69, 260);
			this.ErrorForm_LB_Reason2.Name = "ErrorForm_LB_Reason2";
			this.ErrorForm_LB_Reason2.Size = new System.Drawing.Size(67, 24);
			this.ErrorForm_LB_Reason2.TabIndex = 6;
			this.ErrorForm_LB_Reason2.Text = "Reason:";
			this.ErrorForm_LB_Reason2.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// ErrorForm_LB_NameValue1
			// 
			this.ErrorForm_LB_NameValue1.BackColor = System.Drawing.Color.Transparent;
			this.ErrorForm_LB_NameValue1.ForeColor = System.Drawing.Color.Gray;
			this.ErrorForm_LB_NameValue1.Location = new System.Drawing.Point(142, 83);
			this.ErrorForm_LB_NameValue1.Name = "ErrorForm_LB_NameValue1";
			this.ErrorForm_LB_NameValue1.Size = new System.Drawing.Size(358, 24);
			this.ErrorForm_LB_NameValue1.TabIndex = 7;
			this.ErrorForm_LB_NameValue1.Text = "DOCICON.XML";
			this.ErrorForm_LB_NameValue1.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// ErrorForm_LB_URLValue1
			// 
			this.ErrorForm_LB_URLValue1.BackColor = System.Drawing.Color.Transparent;
			this.ErrorForm_LB_URLValue1.ForeColor = System.Drawing.Color.Gray;
			this.ErrorForm_LB_URLValue1.Location = new System.Drawing.Point(142, 105);
			this.ErrorForm_LB_URLValue1.Name = "ErrorForm_LB_URLValue1";
			this.ErrorForm_LB_URLValue1.Size = new System.Drawing.Size(362, 40);
			this.ErrorForm_LB_URLValue1.TabIndex = 8;
			this.ErrorForm_LB_URLValue1.Text = "C:\\Program Files\\Common Files\\Microsoft Shared\\Web Server Extensions\\12\\TEMPLATE" +
				"\\XML\\DOCICON.XML";
			this.ErrorForm_LB_URLValue1.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// ErrorForm_LB_ReasonValue1
			// 
			this.ErrorForm_LB_ReasonValue1.BackColor = System.Drawing.Color.Transparent;
			this.ErrorForm_LB_ReasonValue1.ForeColor = System.Drawing.Color.Gray;
			this.ErrorForm_LB_ReasonValue1.Location = new System.Drawing.Point(142, 144);
			this.ErrorForm_LB_ReasonValue1.Name = "ErrorForm_LB_ReasonValue1";
			this.ErrorForm_LB_ReasonValue1.Size = new System.Drawing.Size(358, 44);
			this.ErrorForm_LB_ReasonValue1.TabIndex = 9;
			this.ErrorForm_LB_ReasonValue1.Text = "Name:";
			this.ErrorForm_LB_ReasonValue1.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// ErrorForm_LB_NameValue2
			// 
			this.ErrorForm_LB_NameValue2.BackColor = System.Drawing.Color.Transparent;
			this.ErrorForm_LB_NameValue2.ForeColor = System.Drawing.Color.Gray;
			this.ErrorForm_LB_NameValue2.Location = new System.Drawing.Point(142, 188);
			this.ErrorForm_LB_NameValue2.Name = "ErrorForm_LB_NameValue2";
			this.ErrorForm_LB_NameValue2.Size = new System.Drawing.Size(358, 24);
			this.ErrorForm_LB_NameValue2.TabIndex = 10;
			this.ErrorForm_LB_NameValue2.Text = "web.config";
			this.ErrorForm_LB_NameValue2.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// ErrorForm_LB_URLValue2
			// 
			this.ErrorForm_LB_URLValue2.BackColor = System.Drawing.Color.Transparent;
			this.ErrorForm_LB_URLValue2.ForeColor = System.Drawing.Color.Gray;
			this.ErrorForm_LB_URLValue2.Location = new System.Drawing.Point(142, 213);
			this.ErrorForm_LB_URLValue2.Name = "ErrorForm_LB_URLValue2";
			this.ErrorForm_LB_URLValue2.Size = new System.Drawing.Size(362, 36);
			this.ErrorForm_LB_URLValue2.TabIndex = 11;
			this.ErrorForm_LB_URLValue2.Text = "C:\\Program Files\\Common Files\\Microsoft Shared\\Web Server Extensions\\12\\CONFIG\\" +
				"web.config";
			this.ErrorForm_LB_URLValue2.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// ErrorForm_LB_ReasonValue2
			// 
			this.ErrorForm_LB_ReasonValue2.BackColor = System.Drawing.Color.Transparent;
			this.ErrorForm_LB_ReasonValue2.ForeColor = System.Drawing.Color.Gray;
			this.ErrorForm_LB_ReasonValue2.Location = new System.Drawing.Point(142, 250);
			this.ErrorForm_LB_ReasonValue2.Name = "ErrorForm_LB_ReasonValue2";
			this.ErrorForm_LB_ReasonValue2.Size = new System.Drawing.Size(358, 44);
			this.ErrorForm_LB_ReasonValue2.TabIndex = 12;
			this.ErrorForm_LB_ReasonValue2.Text = "Name:";
			this.ErrorForm_LB_ReasonValue2.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// ArchiverWarningForm
			// 
			this.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("$this.BackgroundImage")));
			this.ClientSize = new System.Drawing.Size(512, 330);
			this.Controls.Add(this.ErrorForm_LB_ReasonValue2);
			this.Controls.Add(this.ErrorForm_LB_URLValue2);
			this.Controls.Add(this.ErrorForm_LB_NameValue2);
			this.Controls.Add(this.ErrorForm_LB_ReasonValue1);
			this.Controls.Add(this.ErrorForm_LB_URLValue1);
			this.Controls.Add(this.ErrorForm_LB_NameValue1);
			this.Controls.Add(this.ErrorForm_LB_Reason2);
			this.Controls.Add(this.ErrorForm_LB_Reason1);
			this.Controls.Add(this.ErrorForm_LB_URL2);
			this.Controls.Add(this.ErrorForm_LB_URL1);
			this.Controls.Add(this.ErrorForm_LB_Name2);
			this.Controls.Add(this.ErrorForm_LB_Name1);
			this.Controls.Add(this.ErrorForm_LB_ErrorMessage);
			this.Controls.Add(this.ErrorForm_BT_OK);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
			this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
			this.Name = "ArchiverWarningForm";
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
			this.Text = "DocAve v5 Agent Installation Warning";
			this.Load += new System.EventHandler(this.ErrorForm_Load);
			this.MouseMove += new System.Windows.Forms.MouseEventHandler(this.ErrorForm_MouseMove);
			this.ResumeLayout(false);

		}
		private void ErrorForm_Load(object sender, System.EventArgs e)
		{
            // The manifest resource name is itself a localized string, so each language table can
            // name its own background image.
            this.BackgroundImage=System.Drawing.Image.FromStream (assembly.GetManifestResourceStream(rm.GetString("L0133",culture )));

            this.ErrorForm_LB_ErrorMessage.Text =rm.GetString("L0123",culture);

            this.ErrorForm_LB_Name1.Text =rm.GetString("L0124",culture);
            this.ErrorForm_LB_URL1.Text =rm.GetString("L0125",culture);
            this.ErrorForm_LB_Reason1.Text =rm.GetString("L0126",culture);

            this.ErrorForm_LB_NameValue1.Text =rm.GetString("L0127",culture);
            // The physical path and the resource suffix are joined with no separator, so the
            // returned path must already end with one.
            this.ErrorForm_LB_URLValue1.Text = GetParameter.GetWebSitePhysicalPath()  +rm.GetString("L0128",culture);
            this.ErrorForm_LB_ReasonValue1.Text =rm.GetString("L0129",culture);

            // The second entry reuses the caption keys of the first; only its value keys differ.
            this.ErrorForm_LB_Name2.Text =rm.GetString("L0124",culture);
            this.ErrorForm_LB_URL2.Text =rm.GetString("L0125",culture);
            this.ErrorForm_LB_Reason2.Text =rm.GetString("L0126",culture);

            this.ErrorForm_LB_NameValue2.Text =rm.GetString("L0130",culture);
            this.ErrorForm_LB_URLValue2.Text = GetParameter.GetWebSitePhysicalPath()  +rm.GetString("L0131",culture);
            this.ErrorForm_LB_ReasonValue2.Text =rm.GetString("L0132",culture);

		}

		private void ErrorForm_BT_OK_Click(object sender, System.EventArgs e)
		{
			this.Close();
		}

		private void ErrorForm_MouseMove(object sender, System.Windows.Forms.MouseEventArgs e)
		{
			if(e.Button == System.Windows.Forms.MouseButtons.Left)
			{
				if(isFirst)
				{
					prevLeftClick=new Point(e.X,e.Y);
					isFirst=false;
				}
				else
				{
					if(!toBlock)
					{
						// Example: the anchor is (10,10) and a move reports (16,13); the form
						// shifts by (6,3), which puts the cursor back near (10,10) relative to the
						// form.
						this.Location=new Point(this.Location.X+e.X-prevLeftClick.X, this.Location.Y+e.Y-prevLeftClick.Y);
					}
					// Flipping toBlock means only alternate move events move the window, and a
					// release does not reset it.
					toBlock=!toBlock;
				}
			}
			else
			{
				// Any move without the left button ends the drag, so the next press records a new
				// anchor.
				isFirst=true;
			}
		}		
	}
}

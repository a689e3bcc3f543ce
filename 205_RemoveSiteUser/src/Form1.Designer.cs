namespace RemoveSiteUser
{
	partial class Form1
	{
		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.IContainer components = null;
		
		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		/// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
		protected override void Dispose(bool disposing)
		{
			if (disposing && (components != null))
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}
		
		#region Windows Form Designer generated code
		
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.cmbWebList = new System.Windows.Forms.ComboBox();
			this.label1 = new System.Windows.Forms.Label();
			this.cmbSiteList = new System.Windows.Forms.ComboBox();
			this.label2 = new System.Windows.Forms.Label();
			this.userList = new System.Windows.Forms.ListBox();
			this.label3 = new System.Windows.Forms.Label();
			this.btnRemove = new System.Windows.Forms.Button();
			this.label4 = new System.Windows.Forms.Label();
			this.trvGroupList = new System.Windows.Forms.TreeView();
			this.btnRemoveGrp = new System.Windows.Forms.Button();
			this.SuspendLayout();
			// 
			// cmbWebList
			// 
			this.cmbWebList.FormattingEnabled = true;
			this.cmbWebList.Location = new System.Drawing.Point(126, 15);
			this.cmbWebList.Name = "cmbWebList";
			this.cmbWebList.Size = new System.Drawing.Size(329, 21);
			this.cmbWebList.TabIndex = 0;
			this.cmbWebList.SelectedValueChanged += new System.EventHandler(this.cmbWebList_SelectedValueChanged);
			// 
			// label1
			// 
			this.label1.AutoSize = true;
			this.label1.Location = new System.Drawing.Point(24, 18);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(82, 13);
			this.label1.TabIndex = 1;
			this.label1.Text = "WebApplication";
			// 
			// cmbSiteList
			// 
			this.cmbSiteList.FormattingEnabled = true;
			this.cmbSiteList.Location = new System.Drawing.Point(126, 51);
			this.cmbSiteList.Name = "cmbSiteList";
			this.cmbSiteList.Size = new System.Drawing.Size(329, 21);
			this.cmbSiteList.TabIndex = 2;
			this.cmbSiteList.SelectedValueChanged += new System.EventHandler(this.cmbSiteList_SelectedValueChanged);
			// 
			// label2
			// 
			this.label2.AutoSize = true;
			this.label2.Location = new System.Drawing.Point(24, 54);
			this.label2.Name = "label2";
			this.label2.Size = new System.Drawing.Size(30, 13);
			this.label2.TabIndex = 3;
			this.label2.Text = "Sites";
			// 
			// userList
			// 
			this.userList.FormattingEnabled = true;
			this.userList.Location = new System.Drawing.Point(27, 339);
			this.userList.Name = "userList";
			this.userList.Size = new System.Drawing.Size(428, 251);
			this.userList.TabIndex = 4;
			// 
			// label3
			// 
			this.label3.AutoSize = true;
			this.label3.Location = new System.Drawing.Point(24, 311);
			this.label3.Name = "label3";
			this.label3.Size = new System.Drawing.Size(45, 13);
			this.label3.TabIndex = 5;
			this.label3.Text = "UserList";
			// 
			// btnRemove
			// 
			this.btnRemove.Location = new System.Drawing.Point(380, 310);
			this.btnRemove.Name = "btnRemove";
			this.btnRemove.Size = new System.Drawing.Size(75, 23);
			this.btnRemove.TabIndex = 6;
			this.btnRemove.Text = "Remove";
			this.btnRemove.UseVisualStyleBackColor = true;
			this.btnRemove.Click += new System.EventHandler(this.btnRemove_Click);
			// 
			// label4
			// 
			this.label4.AutoSize = true;
			this.label4.Location = new System.Drawing.Point(24, 85);
			this.label4.Name = "label4";
			this.label4.Size = new System.Drawing.Size(52, 13);
			this.label4.TabIndex = 7;
			this.label4.Text = "GroupList";
			// 
			// trvGroupList
			// 
			this.trvGroupList.Location = new System.Drawing.Point(27, 111);
			this.trvGroupList.Name = "trvGroupList";
			this.trvGroupList.Size = new System.Drawing.Size(428, 185);
			this.trvGroupList.TabIndex = 8;
			// 
			// btnRemoveGrp
			// 
			this.btnRemoveGrp.Location = new System.Drawing.Point(380, 80);
			this.btnRemoveGrp.Name = "btnRemoveGrp";
			this.btnRemoveGrp.Size = new System.Drawing.Size(75, 23);
			this.btnRemoveGrp.TabIndex = 9;
			this.btnRemoveGrp.Text = "Remove";
			this.btnRemoveGrp.UseVisualStyleBackColor = true;
			this.btnRemoveGrp.Click += new System.EventHandler(this.btnRemoveGrp_Click);
			// 
			// Form1
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.ClientSize = new System.Drawing.Size(482, 607);
			this.Controls.Add(this.btnRemoveGrp);
			this.Controls.Add(this.trvGroupList);
			this.Controls.Add(this.label4);
			this.Controls.Add(this.btnRemove);
			this.Controls.Add(this.label3);
			this.Controls.Add(this.userList);
			this.Controls.Add(this.label2);
			this.Controls.Add(this.cmbSiteList);
			this.Controls.Add(this.label1);
			this.Controls.Add(this.cmbWebList);
			this.Name = "Form1";
			this.Text = "Remove Group or User";
			this.ResumeLayout(false);
			this.PerformLayout();

		}
		#endregion

		private System.Windows.Forms.ComboBox cmbWebList;
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.ComboBox cmbSiteList;
		private System.Windows.Forms.Label label2;
		private System.Windows.Forms.ListBox userList;
		private System.Windows.Forms.Label label3;
		private System.Windows.Forms.Button btnRemove;
		private System.Windows.Forms.Label label4;
		private System.Windows.Forms.TreeView trvGroupList;
		private System.Windows.Forms.Button btnRemoveGrp;
	}
}

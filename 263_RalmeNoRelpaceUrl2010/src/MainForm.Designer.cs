namespace RalmeNo.RelpaceUrl2010
{
    partial class MainForm
    {
        /// <summary>
        /// 必需的设计器变量。
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// 清理所有正在使用的资源。
        /// </summary>
        /// <param name="disposing">如果应释放托管资源，为 true；否则为 false。</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows 窗体设计器生成的代码

        /// <summary>
        /// 设计器支持所需的方法 - 不要
        /// 使用代码编辑器修改此方法的内容。
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(MainForm));
            this.lblSourceUrl = new System.Windows.Forms.Label();
            this.tbLookInUrl = new System.Windows.Forms.TextBox();
            this.cbUrlType = new System.Windows.Forms.ComboBox();
            this.tbFindUrl = new System.Windows.Forms.TextBox();
            this.lblFindUrl = new System.Windows.Forms.Label();
            this.tbReplaceWithUrl = new System.Windows.Forms.TextBox();
            this.lblReplaceUrl = new System.Windows.Forms.Label();
            this.btnReplace = new System.Windows.Forms.Button();
            this.btnExit = new System.Windows.Forms.Button();
            this.label1 = new System.Windows.Forms.Label();
            this.cbIgnore = new System.Windows.Forms.CheckBox();
            this.cbRelative = new System.Windows.Forms.CheckBox();
            this.label2 = new System.Windows.Forms.Label();
            this.fbFiles = new System.Windows.Forms.CheckBox();
            this.wbWord = new System.Windows.Forms.CheckBox();
            this.wbExcel = new System.Windows.Forms.CheckBox();
            this.rlListItem = new System.Windows.Forms.CheckBox();
            this.statusStrip1 = new System.Windows.Forms.StatusStrip();
            this.lblMessage = new System.Windows.Forms.ToolStripStatusLabel();
            this.progressBar1 = new System.Windows.Forms.ToolStripProgressBar();
            this.lblShowPercent = new System.Windows.Forms.ToolStripStatusLabel();
            this.wbWebpart = new System.Windows.Forms.CheckBox();
            this.backgroundWorker1 = new System.ComponentModel.BackgroundWorker();
            this.loadMapBtn = new System.Windows.Forms.Button();
            this.openFileDialog1 = new System.Windows.Forms.OpenFileDialog();
            this.articlepage = new System.Windows.Forms.CheckBox();
            this.config = new System.Windows.Forms.Button();
            this.folderBrowserDialog1 = new System.Windows.Forms.FolderBrowserDialog();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.label3 = new System.Windows.Forms.Label();
            this.radioButton1 = new System.Windows.Forms.RadioButton();
            this.pathtextbox = new System.Windows.Forms.TextBox();
            this.label5 = new System.Windows.Forms.Label();
            this.label4 = new System.Windows.Forms.Label();
            this.radioButton2 = new System.Windows.Forms.RadioButton();
            this.mappingtextBox = new System.Windows.Forms.TextBox();
            this.testrun = new System.Windows.Forms.Button();
            this.option = new System.Windows.Forms.Button();
            this.forarea = new System.Windows.Forms.CheckBox();
            this.statusStrip1.SuspendLayout();
            this.groupBox1.SuspendLayout();
            this.SuspendLayout();
            // 
            // lblSourceUrl
            // 
            this.lblSourceUrl.AutoSize = true;
            this.lblSourceUrl.Location = new System.Drawing.Point(12, 82);
            this.lblSourceUrl.Name = "lblSourceUrl";
            this.lblSourceUrl.Size = new System.Drawing.Size(215, 13);
            this.lblSourceUrl.TabIndex = 0;
            this.lblSourceUrl.Text = "Only look in URLs beginning with (Optional)：";
            // 
            // tbLookInUrl
            // 
            this.tbLookInUrl.Location = new System.Drawing.Point(239, 79);
            this.tbLookInUrl.Name = "tbLookInUrl";
            this.tbLookInUrl.TabIndex = 1;
            // 
            // cbUrlType
            // 
            this.cbUrlType.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbUrlType.FormattingEnabled = true;
            this.cbUrlType.Items.AddRange(new object[] {
            "Absolute URL",
            "Site Relative URL"});
            this.cbUrlType.Location = new System.Drawing.Point(453, 78);
            this.cbUrlType.Name = "cbUrlType";
            this.cbUrlType.Size = new System.Drawing.Size(148, 21);
            this.cbUrlType.TabIndex = 3;
            // 
            // tbFindUrl
            // 
            this.tbFindUrl.Location = new System.Drawing.Point(240, 121);
            this.tbFindUrl.Name = "tbFindUrl";
            this.tbFindUrl.TabIndex = 4;
            // 
            // lblFindUrl
            // 
            this.lblFindUrl.AutoSize = true;
            this.lblFindUrl.Location = new System.Drawing.Point(40, 124);
            this.lblFindUrl.Name = "lblFindUrl";
            this.lblFindUrl.Size = new System.Drawing.Size(158, 13);
            this.lblFindUrl.TabIndex = 3;
            this.lblFindUrl.Text = "Find Url (contains PrefixURL)：";
            // 
            // tbReplaceWithUrl
            // 
            this.tbReplaceWithUrl.Location = new System.Drawing.Point(240, 160);
            this.tbReplaceWithUrl.Name = "tbReplaceWithUrl";
            this.tbReplaceWithUrl.Size = new System.Drawing.Size(240, 20);
            this.tbReplaceWithUrl.TabIndex = 5;
            // 
            // lblReplaceUrl
            // 
            this.lblReplaceUrl.AutoSize = true;
            this.lblReplaceUrl.Location = new System.Drawing.Point(36, 163);
            this.lblReplaceUrl.Name = "lblReplaceUrl";
            this.lblReplaceUrl.Size = new System.Drawing.Size(192, 13);
            this.lblReplaceUrl.TabIndex = 5;
            this.lblReplaceUrl.Text = "Replace with (contains PrefixURL)：";
            // 
            // btnReplace
            // 
            this.btnReplace.BackColor = System.Drawing.SystemColors.Control;
            this.btnReplace.Enabled = false;
            this.btnReplace.Location = new System.Drawing.Point(130, 409);
            this.btnReplace.Name = "btnReplace";
            this.btnReplace.Size = new System.Drawing.Size(75, 23);
            this.btnReplace.TabIndex = 15;
            this.btnReplace.Text = "Replace";
            this.btnReplace.UseVisualStyleBackColor = false;
            this.btnReplace.Click += new System.EventHandler(this.btnReplace_Click);
            // 
            // btnExit
            // 
            this.btnExit.Location = new System.Drawing.Point(226, 410);
            this.btnExit.Name = "btnExit";
            this.btnExit.Size = new System.Drawing.Size(75, 23);
            this.btnExit.TabIndex = 16;
            this.btnExit.Text = "Exit";
            this.btnExit.UseVisualStyleBackColor = true;
            this.btnExit.Click += new System.EventHandler(this.btnExit_Click);
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(607, 81);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(20, 13);
            this.label1.TabIndex = 12;
            this.label1.Text = "(1)";
            // 
            // cbIgnore
            // 
            this.cbIgnore.AutoSize = true;
            this.cbIgnore.Location = new System.Drawing.Point(453, 123);
            this.cbIgnore.Name = "cbIgnore";
            this.cbIgnore.Size = new System.Drawing.Size(114, 17);
            this.cbIgnore.TabIndex = 4;
            this.cbIgnore.Text = "Ignore UrlPrefix";
            this.cbIgnore.UseVisualStyleBackColor = true;
            // 
            // cbRelative
            // 
            this.cbRelative.AutoSize = true;
            this.cbRelative.Checked = true;
            this.cbRelative.CheckState = System.Windows.Forms.CheckState.Checked;
            this.cbRelative.Location = new System.Drawing.Point(453, 144);
            this.cbRelative.Name = "cbRelative";
            this.cbRelative.Size = new System.Drawing.Size(371, 17);
            this.cbRelative.TabIndex = 5;
            this.cbRelative.Text = "Use source url as target url is relative replace the UrlPrefix value of target url";
            this.cbRelative.UseVisualStyleBackColor = true;
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(607, 163);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(26, 13);
            this.label2.TabIndex = 16;
            this.label2.Text = "(2),";
            // 
            // fbFiles
            // 
            this.fbFiles.AutoSize = true;
            this.fbFiles.Location = new System.Drawing.Point(25, 243);
            this.fbFiles.Name = "fbFiles";
            this.fbFiles.Size = new System.Drawing.Size(169, 17);
            this.fbFiles.TabIndex = 20;
            this.fbFiles.Text = "Replace URLs of Documents";
            this.fbFiles.UseVisualStyleBackColor = true;
            // 
            // wbWord
            // 
            this.wbWord.AutoSize = true;
            this.wbWord.Checked = true;
            this.wbWord.CheckState = System.Windows.Forms.CheckState.Checked;
            this.wbWord.Enabled = false;
            this.wbWord.Location = new System.Drawing.Point(43, 261);
            this.wbWord.Name = "wbWord";
            this.wbWord.Size = new System.Drawing.Size(53, 17);
            this.wbWord.TabIndex = 21;
            this.wbWord.Text = "Word";
            this.wbWord.UseVisualStyleBackColor = true;
            // 
            // wbExcel
            // 
            this.wbExcel.AutoSize = true;
            this.wbExcel.Checked = true;
            this.wbExcel.CheckState = System.Windows.Forms.CheckState.Checked;
            this.wbExcel.Enabled = false;
            this.wbExcel.Location = new System.Drawing.Point(43, 280);
            this.wbExcel.Name = "wbExcel";
            this.wbExcel.Size = new System.Drawing.Size(51, 17);
            this.wbExcel.TabIndex = 22;
            this.wbExcel.Text = "Excel";
            this.wbExcel.UseVisualStyleBackColor = true;
            // 
            // rlListItem
            // 
            this.rlListItem.AutoSize = true;
            this.rlListItem.Location = new System.Drawing.Point(25, 209);
            this.rlListItem.Name = "rlListItem";
            this.rlListItem.Size = new System.Drawing.Size(192, 17);
            this.rlListItem.TabIndex = 18;
            this.rlListItem.Text = "Replace URLs of content in Items";
            this.rlListItem.UseVisualStyleBackColor = true;
            // 
            // statusStrip1
            // 
            this.statusStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.lblMessage,
            this.progressBar1,
            this.lblShowPercent});
            this.statusStrip1.Location = new System.Drawing.Point(0, 453);
            this.statusStrip1.Name = "statusStrip1";
            this.statusStrip1.Size = new System.Drawing.Size(631, 22);
            this.statusStrip1.TabIndex = 25;
            // 
            // lblMessage
            // 
            this.lblMessage.Name = "lblMessage";
            this.lblMessage.Size = new System.Drawing.Size(0, 17);
            this.lblMessage.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // progressBar1
            // 
            this.progressBar1.Name = "progressBar1";
            this.progressBar1.Size = new System.Drawing.Size(100, 16);
            // 
            // lblShowPercent
            // 
            this.lblShowPercent.Name = "lblShowPercent";
            this.lblShowPercent.Size = new System.Drawing.Size(0, 17);
            this.lblShowPercent.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // wbWebpart
            // 
            this.wbWebpart.AutoSize = true;
            this.wbWebpart.Location = new System.Drawing.Point(25, 190);
            this.wbWebpart.Name = "wbWebpart";
            this.wbWebpart.Size = new System.Drawing.Size(193, 17);
            this.wbWebpart.TabIndex = 17;
            this.wbWebpart.Text = "Replace URLs of content in web part";
            this.wbWebpart.UseVisualStyleBackColor = true;
            // 
            // backgroundWorker1
            // 
            this.backgroundWorker1.WorkerReportsProgress = true;
            this.backgroundWorker1.WorkerSupportsCancellation = true;
            this.backgroundWorker1.DoWork += new System.ComponentModel.DoWorkEventHandler(this.backgroundWorker1_DoWork);
            this.backgroundWorker1.RunWorkerCompleted += new System.ComponentModel.RunWorkerCompletedEventHandler(this.backgroundWorker1_RunWorkerCompleted);
            // 
            // loadMapBtn
            // 
            this.loadMapBtn.Enabled = false;
            this.loadMapBtn.Location = new System.Drawing.Point(322, 410);
            this.loadMapBtn.Name = "loadMapBtn";
            this.loadMapBtn.Size = new System.Drawing.Size(151, 23);
            this.loadMapBtn.TabIndex = 29;
            this.loadMapBtn.Text = "Load Mapping";
            this.loadMapBtn.UseVisualStyleBackColor = true;
            this.loadMapBtn.Click += new System.EventHandler(this.button1_Click_1);
            // 
            // openFileDialog1
            // 
            this.openFileDialog1.Filter = "|*.xml";
            this.openFileDialog1.Title = "Please select mapping file";
            // 
            // articlepage
            // 
            this.articlepage.AutoSize = true;
            this.articlepage.Checked = true;
            this.articlepage.CheckState = System.Windows.Forms.CheckState.Checked;
            this.articlepage.Location = new System.Drawing.Point(25, 227);
            this.articlepage.Name = "articlepage";
            this.articlepage.Size = new System.Drawing.Size(207, 17);
            this.articlepage.TabIndex = 19;
            this.articlepage.Text = "Replace URLs of content in PageItem";
            this.articlepage.UseVisualStyleBackColor = true;
            // 
            // config
            // 
            this.config.Location = new System.Drawing.Point(30, 409);
            this.config.Name = "config";
            this.config.Size = new System.Drawing.Size(94, 23);
            this.config.TabIndex = 30;
            this.config.Text = "Config";
            this.config.UseVisualStyleBackColor = true;
            this.config.Click += new System.EventHandler(this.config_Click);
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.label3);
            this.groupBox1.Controls.Add(this.radioButton1);
            this.groupBox1.Controls.Add(this.pathtextbox);
            this.groupBox1.Controls.Add(this.label5);
            this.groupBox1.Controls.Add(this.label4);
            this.groupBox1.Controls.Add(this.radioButton2);
            this.groupBox1.Controls.Add(this.mappingtextBox);
            this.groupBox1.Location = new System.Drawing.Point(30, 337);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(571, 67);
            this.groupBox1.TabIndex = 14;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = "Mapping";
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(533, 48);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(26, 13);
            this.label3.TabIndex = 30;
            this.label3.Text = "xml;";
            // 
            // radioButton1
            // 
            this.radioButton1.AutoSize = true;
            this.radioButton1.Location = new System.Drawing.Point(17, 27);
            this.radioButton1.Name = "radioButton1";
            this.radioButton1.Size = new System.Drawing.Size(93, 17);
            this.radioButton1.TabIndex = 11;
            this.radioButton1.TabStop = true;
            this.radioButton1.Text = "Full URL Path";
            this.radioButton1.UseVisualStyleBackColor = true;
            this.radioButton1.CheckedChanged += new System.EventHandler(this.radioButton1_CheckedChanged);
            // 
            // pathtextbox
            // 
            this.pathtextbox.Location = new System.Drawing.Point(111, 24);
            this.pathtextbox.Name = "pathtextbox";
            this.pathtextbox.Size = new System.Drawing.Size(397, 20);
            this.pathtextbox.TabIndex = 12;
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.Location = new System.Drawing.Point(533, 26);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(21, 13);
            this.label5.TabIndex = 28;
            this.label5.Text = "...";
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Location = new System.Drawing.Point(570, 51);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(0, 13);
            this.label4.TabIndex = 29;
            // 
            // radioButton2
            // 
            this.radioButton2.AutoSize = true;
            this.radioButton2.Checked = true;
            this.radioButton2.Location = new System.Drawing.Point(17, 45);
            this.radioButton2.Name = "radioButton2";
            this.radioButton2.Size = new System.Drawing.Size(95, 17);
            this.radioButton2.TabIndex = 13;
            this.radioButton2.TabStop = true;
            this.radioButton2.Text = "Input Mapping";
            this.radioButton2.UseVisualStyleBackColor = true;
            this.radioButton2.CheckedChanged += new System.EventHandler(this.radioButton2_CheckedChanged);
            // 
            // mappingtextBox
            // 
            this.mappingtextBox.Location = new System.Drawing.Point(111, 47);
            this.mappingtextBox.Name = "mappingtextBox";
            this.mappingtextBox.Size = new System.Drawing.Size(397, 20);
            this.mappingtextBox.TabIndex = 14;
            // 
            // testrun
            // 
            this.testrun.Location = new System.Drawing.Point(226, 451);
            this.testrun.Name = "testrun";
            this.testrun.Size = new System.Drawing.Size(75, 23);
            this.testrun.TabIndex = 31;
            this.testrun.Text = "TestRun";
            this.testrun.UseVisualStyleBackColor = true;
            this.testrun.Click += new System.EventHandler(this.testrun_Click);
            // 
            // option
            // 
            this.option.Location = new System.Drawing.Point(30, 451);
            this.option.Name = "option";
            this.option.Size = new System.Drawing.Size(94, 23);
            this.option.TabIndex = 32;
            this.option.Text = "Option";
            this.option.UseVisualStyleBackColor = true;
            this.option.Click += new System.EventHandler(this.option_Click);
            // 
            // forarea
            // 
            this.forarea.AutoSize = true;
            this.forarea.Location = new System.Drawing.Point(25, 172);
            this.forarea.Name = "forarea";
            this.forarea.Size = new System.Drawing.Size(148, 17);
            this.forarea.TabIndex = 33;
            this.forarea.Text = "Replace URLs for Area";
            this.forarea.UseVisualStyleBackColor = true;
            this.forarea.CheckedChanged += new System.EventHandler(this.forarea_CheckedChanged);
            // 
            // MainForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(631, 475);
            this.Controls.Add(this.forarea);
            this.Controls.Add(this.option);
            this.Controls.Add(this.testrun);
            this.Controls.Add(this.groupBox1);
            this.Controls.Add(this.config);
            this.Controls.Add(this.loadMapBtn);
            this.Controls.Add(this.statusStrip1);
            this.Controls.Add(this.rlListItem);
            this.Controls.Add(this.wbExcel);
            this.Controls.Add(this.wbWord);
            this.Controls.Add(this.fbFiles);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.wbWebpart);
            this.Controls.Add(this.articlepage);
            this.Controls.Add(this.cbRelative);
            this.Controls.Add(this.cbIgnore);
            this.Controls.Add(this.lblReplaceUrl);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.tbReplaceWithUrl);
            this.Controls.Add(this.lblFindUrl);
            this.Controls.Add(this.btnExit);
            this.Controls.Add(this.tbFindUrl);
            this.Controls.Add(this.btnReplace);
            this.Controls.Add(this.cbUrlType);
            this.Controls.Add(this.tbLookInUrl);
            this.Controls.Add(this.lblSourceUrl);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.Fixed3D;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Name = "MainForm";
            this.SizeGripStyle = System.Windows.Forms.SizeGripStyle.Show;
            this.Text = "Replace Url";
            this.statusStrip1.ResumeLayout(false);
            this.statusStrip1.PerformLayout();
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.Label lblSourceUrl;
        private System.Windows.Forms.TextBox tbLookInUrl;
        private System.Windows.Forms.ComboBox cbUrlType;
        private System.Windows.Forms.TextBox tbFindUrl;
        private System.Windows.Forms.Label lblFindUrl;
        private System.Windows.Forms.TextBox tbReplaceWithUrl;
        private System.Windows.Forms.Label lblReplaceUrl;
        private System.Windows.Forms.Button btnReplace;
        private System.Windows.Forms.Button btnExit;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.CheckBox cbIgnore;
        private System.Windows.Forms.CheckBox cbRelative;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.CheckBox fbFiles;
        private System.Windows.Forms.CheckBox wbWord;
        private System.Windows.Forms.CheckBox wbExcel;
        private System.Windows.Forms.CheckBox rlListItem;
        private System.Windows.Forms.StatusStrip statusStrip1;
        private System.Windows.Forms.ToolStripStatusLabel lblMessage;
        private System.Windows.Forms.ToolStripProgressBar progressBar1;
        private System.Windows.Forms.ToolStripStatusLabel lblShowPercent;
        private System.Windows.Forms.CheckBox wbWebpart;
        private System.ComponentModel.BackgroundWorker backgroundWorker1;
        private System.Windows.Forms.Button loadMapBtn;
        private System.Windows.Forms.OpenFileDialog openFileDialog1;
        private System.Windows.Forms.CheckBox articlepage;
        private System.Windows.Forms.Button config;
        private System.Windows.Forms.FolderBrowserDialog folderBrowserDialog1;
        private System.Windows.Forms.GroupBox groupBox1;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.RadioButton radioButton1;
        private System.Windows.Forms.TextBox pathtextbox;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.RadioButton radioButton2;
        private System.Windows.Forms.TextBox mappingtextBox;
        private System.Windows.Forms.Button testrun;
        private System.Windows.Forms.Button option;
        private System.Windows.Forms.CheckBox forarea;
    }
}

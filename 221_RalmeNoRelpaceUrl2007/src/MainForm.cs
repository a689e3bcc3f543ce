/*
 * Finds one text value, or the pairs of a loaded mapping file, in SharePoint content and replaces
 * it across a web application, site collection, subsite or single list. The button handlers
 * validate the inputs, copy them into fields, build the helper objects in Init and start one
 * BackgroundWorker. Its DoWork either loads a mapping file or picks a scope method by index. List
 * items are changed by reading the AllUserData table of each site's content database and sending
 * parameterised UPDATEs, while web part pages, article pages and Word or Excel files go to
 * separate helper classes. Progress and the detail and error reports come back through delegates,
 * and RunWorkerCompleted writes the totals, releases resources and re-enables the buttons.
 */
using System;
using System.IO;
using System.Collections;
using System.Text;
using System.Text.RegularExpressions;
using System.Data;
using System.Data.SqlClient;
using System.Diagnostics;
using System.Drawing;
using System.Windows.Forms;
using Microsoft.SharePoint;
using Microsoft.SharePoint.Administration;
using Microsoft.SharePoint.WebPartPages;
using Microsoft.SharePoint.Utilities;
using System.ComponentModel;
using System.Web;

namespace RalmeNo.RelpaceUrl2007
{
    public class MainForm : System.Windows.Forms.Form
    {
        /// <summary>
        /// Entries go to the "Ralmeno" log on the local machine (".") under the source
        /// "ReplaceUrl".
        /// </summary>
        static EventLog mLog = new EventLog("Ralmeno", ".", "ReplaceUrl");
        //Web Application
        SPWebApplication mWebApp = null;

        //Site
        SPSite mSite = null;

        //DataBase
        SqlConnection mSqlConnection = null;
        /// <summary>
        /// mSqlConnection, mSqlCommand and mDataReader are replaced by every GetDBConnection and
        /// Select call and closed at the end of ReplaceContent. The one command object runs the
        /// count, then the select, then every UPDATE for that connection.
        /// </summary>
        SqlCommand mSqlCommand = null;
        SqlDataReader mDataReader = null;

        /// <summary>
        /// Detail and error report writers, opened by ConfigTempFilePath inside the worker.
        /// WriteReport and WriteErrorReport write to them directly, so they must be open before
        /// anything is reported.
        /// </summary>
        StreamWriter mSWriter = null;
        StreamWriter mSWriterError = null;

        /// <summary>
        /// mRecordCount is the number of AllUserData rows in scope, added up by the Select*Count
        /// queries, and it divides the item share of the progress bar. mItemCount numbers the
        /// parameter names of each UPDATE, mReplaceCount counts changed items and mFailedCount
        /// counts rows whose processing threw.
        /// </summary>
        int mRecordCount = 0;
        int mItemCount = 0;
        int mReplaceCount = 0;
        int mFailedCount = 0;

        /// <summary>
        /// mIsIgnore is the inverse of the Case Sensitive box, so true means matching ignores
        /// letter case. mIsReplaced is true while a run is active, which stops the Word and Excel
        /// handlers from changing mReplaceFileType during the run.
        /// </summary>
        bool mIsRelative = false;
        bool mIsIgnore = false;
        bool mIsReplaced = false;

        /// <summary>
        /// Number of nvarchar and ntext columns read per row. BuildQueryString selects nvarchar1 to
        /// nvarchar64 and ntext1 to ntext32, and ReplaceContent reads them at reader columns 4 to
        /// 99, after the four key columns.
        /// </summary>
        const int SQL_NVARCHAR_NUM = 64;
        const int SQL_NTEXT_NUM = 32;
        /// <summary>
        /// Percent of the bar that each processed row is worth, set by GetProgressLength. 0 means
        /// it is not yet computed, which ReplaceSite uses to decide whether to count.
        /// mProgressCount is the running number of rows read.
        /// </summary>
        public Double mProgressLength = 0;
        public int mProgressCount = 0;

        /// <summary>
        /// Single-mapping find and replace text. When Replace Relative URL is checked,
        /// GetRelativeUrl cuts both down to their path before use.
        /// </summary>
        string mFindUrl = string.Empty;
        string mReplaceWithUrl = string.Empty;
        public string mTempFilePath = string.Empty;

        SPWeb mWeb = null;
        bool mIsReplaceWebpartChecked = false;
        bool mIsReplaceItemsChecked = false;
        bool mIsReplaceArticlePageChecked = false;
        /// <summary>
        /// Which Office file kinds to process, as returned by ReplaceFileType: 0 for Word and
        /// Excel, 1 for Word only, 2 for Excel only, -1 for none.
        /// </summary>
        int mReplaceFileType = -1;
        /// <summary>
        /// Number of checked content kinds (items, web parts, article pages, files), from 0 to 4,
        /// counted by CheckType and used to split the progress bar into equal parts.
        /// </summary>
        int mCheckType = 0;
        bool mIsTestRun = false;
        bool mHasWord = false;
        bool mHasExcel = false;
        bool mForArea = false;

        string mLookInUrl = string.Empty;
        /// <summary>
        /// Index of the Scope box: 0 web application, 1 site, 2 subsite, 3 list. -1 means no scope
        /// was chosen.
        /// </summary>
        int mLookInUrlType = -1;
        /// <summary>
        /// Running number printed after ID: in the detail report. It starts at 1 and moves up once
        /// per changed item, not once per changed column.
        /// </summary>
        int mCurrentItemID = 1;

        string mItemTempUrl = string.Empty;
        string mErrorFilePath = string.Empty;
        /// <summary>
        /// Set after a mapping load so that the next replace run keeps the report files opened
        /// during the load instead of creating new ones. It is cleared after that run.
        /// </summary>
        bool IsJustLoadMapping = false;
        int mMappingCount = 0;
        private Hashtable mTempPairsFromConfig = new Hashtable();

        /// <summary>
        /// The worker that runs every mapping load and replace run. The constructor wires its
        /// DoWork, ProgressChanged and RunWorkerCompleted handlers.
        /// </summary>
        BackgroundWorker bw = new BackgroundWorker();
        private ReplaceWebpartUrl mReplaceWebpartUrl;
        private ReplaceArticlePageUrl mReplaceArticlePageUrl;
        private ReplaceFilesUrl mReplaceOfficeFiles;

        /// <summary>
        /// Delegates handed to the helper classes so that they report progress and write to the
        /// same report files through this form.
        /// </summary>
        private PercentProgressDelegate percentProgressFiles;
        private WriteReportDelegate writeReport;
        private WriteErrorReportDelegate writeErrorReport;
        private string mMappingFile = string.Empty;
        /// <summary>
        /// mOption tells DoWork and the completion handler which job was started, LoadMapping or
        /// ReplaceURL. mRs holds the mapping loader's result, and any value other than 0 rejects
        /// the file.
        /// </summary>
        string mOption = string.Empty;
        int mRs = -1;

        private System.ComponentModel.IContainer components = null;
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
        private BackgroundWorker backgroundWorker1;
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
        /// <summary>
        /// Holders of the find/replace pairs: mReplaceUrl in normal mode and mReplaceUrlForArea
        /// when For Area is checked. Init passes one of the two to every helper it builds.
        /// </summary>
        private ReplaceUrl mReplaceUrl = new ReplaceUrl();
        private ReplaceUrlForArea mReplaceUrlForArea = new ReplaceUrlForArea();
        /// <summary>
        /// Look-in URL captured when a mapping file is loaded. Only the area loader receives it.
        /// </summary>
        string mInputUrl = string.Empty;

        #region Constructor
        public MainForm()
        {
            try
            {
                // InitializeComponent must run first because CheckOfficeInMachine sets checkboxes
                // that it creates.
                InitializeComponent();

                // Progress reporting must be switched on, or every ReportProgress call from the
                // worker throws. Cancellation support lets DoWork call CancelAsync when it ends.
                bw.WorkerReportsProgress = true;
                bw.WorkerSupportsCancellation = true;
                bw.DoWork += new DoWorkEventHandler(backgroundWorker1_DoWork);
                bw.ProgressChanged += new ProgressChangedEventHandler(backgroundWorker1_ProgressChanged);
                bw.RunWorkerCompleted += new RunWorkerCompletedEventHandler(backgroundWorker1_RunWorkerCompleted);

                // The three delegates all point back at this form, so helper output lands in the
                // same progress bar and report files.
                percentProgressFiles = new PercentProgressDelegate(PercentProgress);
                writeReport = new WriteReportDelegate(WriteReport);
                writeErrorReport = new WriteErrorReportDelegate(WriteErrorReport);

                // The checkbox assignments inside raise their CheckedChanged handlers, so
                // mReplaceFileType already holds the starting file type before any click.
                CheckOfficeInMachine();
            }
            catch (Exception ex)
            {
                WriteErrorReport(ex.ToString() );
                mLog.WriteEntry("Exception:" + ex.Message, EventLogEntryType.Warning);
                mLog.WriteEntry("Exception:" + ex.StackTrace);
            }
        }

        #endregion

        #region Windows Form Designer generated code
        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Designer layout. The options group starts only 2 pixels high, which hides its checkboxes
        /// until option_Click enlarges it. Item, Web Part and Article Page start checked, and the
        /// Word, Excel and For Area boxes start disabled.
        /// </summary>
        private void InitializeComponent()
        {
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
            this.progressBar1 = new System.Windows.Forms.ToolStripProgressBar();
            this.lblShowPercent = new System.Windows.Forms.ToolStripStatusLabel();
            this.lblMessage = new System.Windows.Forms.ToolStripStatusLabel();
            this.wbWebpart = new System.Windows.Forms.CheckBox();
            this.backgroundWorker1 = new System.ComponentModel.BackgroundWorker();
            this.loadMapBtn = new System.Windows.Forms.Button();
            this.openFileDialog1 = new System.Windows.Forms.OpenFileDialog();
            this.articlepage = new System.Windows.Forms.CheckBox();
            this.config = new System.Windows.Forms.Button();
            this.folderBrowserDialog1 = new System.Windows.Forms.FolderBrowserDialog();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.forarea = new System.Windows.Forms.CheckBox();
            this.pathtextbox = new System.Windows.Forms.TextBox();
            this.label5 = new System.Windows.Forms.Label();
            this.label4 = new System.Windows.Forms.Label();
            this.label3 = new System.Windows.Forms.Label();
            this.radioButton1 = new System.Windows.Forms.RadioButton();
            this.radioButton2 = new System.Windows.Forms.RadioButton();
            this.mappingtextBox = new System.Windows.Forms.TextBox();
            this.testrun = new System.Windows.Forms.Button();
            this.option = new System.Windows.Forms.Button();
            this.statusStrip1.SuspendLayout();
            this.groupBox1.SuspendLayout();
            this.SuspendLayout();
            // 
            // lblSourceUrl
            // 
            this.lblSourceUrl.AutoSize = true;
            this.lblSourceUrl.Location = new System.Drawing.Point(7, 41);
            this.lblSourceUrl.Name = "lblSourceUrl";
            this.lblSourceUrl.Size = new System.Drawing.Size(73, 13);
            this.lblSourceUrl.TabIndex = 0;
            this.lblSourceUrl.Text = "Look in(URL):";
            // 
            // tbLookInUrl
            // 
            this.tbLookInUrl.Location = new System.Drawing.Point(105, 38);
            this.tbLookInUrl.Name = "tbLookInUrl";
            this.tbLookInUrl.Size = new System.Drawing.Size(290, 20);
            this.tbLookInUrl.TabIndex = 1;
            // 
            // cbUrlType
            // 
            this.cbUrlType.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbUrlType.FormattingEnabled = true;
            this.cbUrlType.Items.AddRange(new object[] {
            "WebApplication",
            "Site",
            "Subsite",
            "List"});
            this.cbUrlType.Location = new System.Drawing.Point(446, 37);
            this.cbUrlType.Name = "cbUrlType";
            this.cbUrlType.Size = new System.Drawing.Size(117, 21);
            this.cbUrlType.TabIndex = 2;
            // 
            // tbFindUrl
            // 
            this.tbFindUrl.Location = new System.Drawing.Point(105, 81);
            this.tbFindUrl.Name = "tbFindUrl";
            this.tbFindUrl.Size = new System.Drawing.Size(458, 20);
            this.tbFindUrl.TabIndex = 4;
            // 
            // lblFindUrl
            // 
            this.lblFindUrl.AutoSize = true;
            this.lblFindUrl.Location = new System.Drawing.Point(7, 84);
            this.lblFindUrl.Name = "lblFindUrl";
            this.lblFindUrl.Size = new System.Drawing.Size(58, 13);
            this.lblFindUrl.TabIndex = 3;
            this.lblFindUrl.Text = "Find(URL):";
            // 
            // tbReplaceWithUrl
            // 
            this.tbReplaceWithUrl.Location = new System.Drawing.Point(105, 107);
            this.tbReplaceWithUrl.Name = "tbReplaceWithUrl";
            this.tbReplaceWithUrl.Size = new System.Drawing.Size(458, 20);
            this.tbReplaceWithUrl.TabIndex = 6;
            // 
            // lblReplaceUrl
            // 
            this.lblReplaceUrl.AutoSize = true;
            this.lblReplaceUrl.Location = new System.Drawing.Point(7, 110);
            this.lblReplaceUrl.Name = "lblReplaceUrl";
            this.lblReplaceUrl.Size = new System.Drawing.Size(100, 13);
            this.lblReplaceUrl.TabIndex = 5;
            this.lblReplaceUrl.Text = "Replace with(URL):";
            // 
            // btnReplace
            // 
            this.btnReplace.Location = new System.Drawing.Point(358, 201);
            this.btnReplace.Name = "btnReplace";
            this.btnReplace.Size = new System.Drawing.Size(92, 23);
            this.btnReplace.TabIndex = 7;
            this.btnReplace.Text = "Replace";
            this.btnReplace.UseVisualStyleBackColor = true;
            this.btnReplace.Click += new System.EventHandler(this.btnReplace_Click);
            // 
            // btnExit
            // 
            this.btnExit.Location = new System.Drawing.Point(471, 201);
            this.btnExit.Name = "btnExit";
            this.btnExit.Size = new System.Drawing.Size(92, 23);
            this.btnExit.TabIndex = 8;
            this.btnExit.Text = "Exit";
            this.btnExit.UseVisualStyleBackColor = true;
            this.btnExit.Click += new System.EventHandler(this.btnExit_Click);
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(399, 41);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(41, 13);
            this.label1.TabIndex = 10;
            this.label1.Text = "Scope:";
            // 
            // cbIgnore
            // 
            this.cbIgnore.AutoSize = true;
            this.cbIgnore.Location = new System.Drawing.Point(107, 16);
            this.cbIgnore.Name = "cbIgnore";
            this.cbIgnore.Size = new System.Drawing.Size(96, 17);
            this.cbIgnore.TabIndex = 11;
            this.cbIgnore.Text = "Case Sensitive";
            this.cbIgnore.UseVisualStyleBackColor = true;
            // 
            // cbRelative
            // 
            this.cbRelative.AutoSize = true;
            this.cbRelative.Location = new System.Drawing.Point(248, 16);
            this.cbRelative.Name = "cbRelative";
            this.cbRelative.Size = new System.Drawing.Size(133, 17);
            this.cbRelative.TabIndex = 12;
            this.cbRelative.Text = "Replace Relative URL";
            this.cbRelative.UseVisualStyleBackColor = true;
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.label2.ForeColor = System.Drawing.Color.Red;
            this.label2.Location = new System.Drawing.Point(73, 9);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(449, 15);
            this.label2.TabIndex = 13;
            this.label2.Text = "Make sure you back up your destination URL before running this tool.";
            // 
            // fbFiles
            // 
            this.fbFiles.AutoSize = true;
            this.fbFiles.Location = new System.Drawing.Point(107, 67);
            this.fbFiles.Name = "fbFiles";
            this.fbFiles.Size = new System.Drawing.Size(75, 17);
            this.fbFiles.TabIndex = 14;
            this.fbFiles.Text = "Document";
            this.fbFiles.UseVisualStyleBackColor = true;
            this.fbFiles.CheckedChanged += new System.EventHandler(this.fbFiles_CheckedChanged);
            // 
            // wbWord
            // 
            this.wbWord.AutoSize = true;
            this.wbWord.Enabled = false;
            this.wbWord.Location = new System.Drawing.Point(118, 90);
            this.wbWord.Name = "wbWord";
            this.wbWord.Size = new System.Drawing.Size(129, 17);
            this.wbWord.TabIndex = 15;
            this.wbWord.Text = "Microsoft Office Word";
            this.wbWord.UseVisualStyleBackColor = true;
            this.wbWord.CheckedChanged += new System.EventHandler(this.wbWord_CheckedChanged);
            // 
            // wbExcel
            // 
            this.wbExcel.AutoSize = true;
            this.wbExcel.Enabled = false;
            this.wbExcel.Location = new System.Drawing.Point(253, 90);
            this.wbExcel.Name = "wbExcel";
            this.wbExcel.Size = new System.Drawing.Size(129, 17);
            this.wbExcel.TabIndex = 16;
            this.wbExcel.Text = "Microsoft Office Excel";
            this.wbExcel.UseVisualStyleBackColor = true;
            this.wbExcel.CheckedChanged += new System.EventHandler(this.wbExcel_CheckedChanged);
            // 
            // rlListItem
            // 
            this.rlListItem.AutoSize = true;
            this.rlListItem.Checked = true;
            this.rlListItem.CheckState = System.Windows.Forms.CheckState.Checked;
            this.rlListItem.Location = new System.Drawing.Point(107, 44);
            this.rlListItem.Name = "rlListItem";
            this.rlListItem.Size = new System.Drawing.Size(46, 17);
            this.rlListItem.TabIndex = 18;
            this.rlListItem.Text = "Item";
            this.rlListItem.UseVisualStyleBackColor = true;
            // 
            // statusStrip1
            // 
            this.statusStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.progressBar1,
            this.lblShowPercent,
            this.lblMessage});
            this.statusStrip1.Location = new System.Drawing.Point(0, 232);
            this.statusStrip1.Name = "statusStrip1";
            this.statusStrip1.Size = new System.Drawing.Size(575, 22);
            this.statusStrip1.TabIndex = 21;
            this.statusStrip1.Text = "statusStrip1";
            // 
            // progressBar1
            // 
            this.progressBar1.Alignment = System.Windows.Forms.ToolStripItemAlignment.Right;
            this.progressBar1.Name = "progressBar1";
            this.progressBar1.Size = new System.Drawing.Size(100, 16);
            this.progressBar1.Visible = false;
            // 
            // lblShowPercent
            // 
            this.lblShowPercent.Name = "lblShowPercent";
            this.lblShowPercent.Size = new System.Drawing.Size(10, 17);
            this.lblShowPercent.Text = " ";
            this.lblShowPercent.Visible = false;
            // 
            // lblMessage
            // 
            this.lblMessage.Name = "lblMessage";
            this.lblMessage.Size = new System.Drawing.Size(0, 17);
            this.lblMessage.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // wbWebpart
            // 
            this.wbWebpart.AutoSize = true;
            this.wbWebpart.Checked = true;
            this.wbWebpart.CheckState = System.Windows.Forms.CheckState.Checked;
            this.wbWebpart.Location = new System.Drawing.Point(248, 44);
            this.wbWebpart.Name = "wbWebpart";
            this.wbWebpart.Size = new System.Drawing.Size(71, 17);
            this.wbWebpart.TabIndex = 22;
            this.wbWebpart.Text = "Web Part";
            this.wbWebpart.UseVisualStyleBackColor = true;
            // 
            // backgroundWorker1
            // 
            this.backgroundWorker1.DoWork += new System.ComponentModel.DoWorkEventHandler(this.backgroundWorker1_DoWork);
            // 
            // loadMapBtn
            // 
            this.loadMapBtn.Enabled = false;
            this.loadMapBtn.Location = new System.Drawing.Point(471, 133);
            this.loadMapBtn.Name = "loadMapBtn";
            this.loadMapBtn.Size = new System.Drawing.Size(92, 23);
            this.loadMapBtn.TabIndex = 23;
            this.loadMapBtn.Text = "Load Mapping";
            this.loadMapBtn.UseVisualStyleBackColor = true;
            this.loadMapBtn.Click += new System.EventHandler(this.loadMapBtn_Click);
            // 
            // openFileDialog1
            // 
            this.openFileDialog1.FileName = "openFileDialog1";
            // 
            // articlepage
            // 
            this.articlepage.AutoSize = true;
            this.articlepage.Checked = true;
            this.articlepage.CheckState = System.Windows.Forms.CheckState.Checked;
            this.articlepage.Location = new System.Drawing.Point(446, 44);
            this.articlepage.Name = "articlepage";
            this.articlepage.Size = new System.Drawing.Size(83, 17);
            this.articlepage.TabIndex = 25;
            this.articlepage.Text = "Article Page";
            this.articlepage.UseVisualStyleBackColor = true;
            // 
            // config
            // 
            this.config.Location = new System.Drawing.Point(471, 110);
            this.config.Name = "config";
            this.config.Size = new System.Drawing.Size(92, 23);
            this.config.TabIndex = 26;
            this.config.Text = "Change";
            this.config.UseVisualStyleBackColor = true;
            this.config.Click += new System.EventHandler(this.config_Click);
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.forarea);
            this.groupBox1.Controls.Add(this.pathtextbox);
            this.groupBox1.Controls.Add(this.label5);
            this.groupBox1.Controls.Add(this.config);
            this.groupBox1.Controls.Add(this.label4);
            this.groupBox1.Controls.Add(this.label3);
            this.groupBox1.Controls.Add(this.cbIgnore);
            this.groupBox1.Controls.Add(this.articlepage);
            this.groupBox1.Controls.Add(this.cbRelative);
            this.groupBox1.Controls.Add(this.wbExcel);
            this.groupBox1.Controls.Add(this.rlListItem);
            this.groupBox1.Controls.Add(this.wbWord);
            this.groupBox1.Controls.Add(this.wbWebpart);
            this.groupBox1.Controls.Add(this.fbFiles);
            this.groupBox1.Location = new System.Drawing.Point(0, 191);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(575, 2);
            this.groupBox1.TabIndex = 27;
            this.groupBox1.TabStop = false;
            // 
            // forarea
            // 
            this.forarea.AutoSize = true;
            this.forarea.Enabled = false;
            this.forarea.Location = new System.Drawing.Point(446, 16);
            this.forarea.Name = "forarea";
            this.forarea.Size = new System.Drawing.Size(66, 17);
            this.forarea.TabIndex = 33;
            this.forarea.Text = "For Area";
            this.forarea.UseVisualStyleBackColor = true;
            this.forarea.CheckedChanged += new System.EventHandler(this.forarea_CheckedChanged);
            // 
            // pathtextbox
            // 
            this.pathtextbox.Location = new System.Drawing.Point(105, 113);
            this.pathtextbox.Name = "pathtextbox";
            this.pathtextbox.ReadOnly = true;
            this.pathtextbox.Size = new System.Drawing.Size(345, 20);
            this.pathtextbox.TabIndex = 32;
            this.pathtextbox.Text = "C:\\Documents and Settings\\Administrator\\Desktop";
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.Location = new System.Drawing.Point(7, 116);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(86, 13);
            this.label5.TabIndex = 31;
            this.label5.Text = "Report Location:";
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Location = new System.Drawing.Point(7, 48);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(86, 13);
            this.label4.TabIndex = 30;
            this.label4.Text = "Replace URL in:";
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(7, 16);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(97, 13);
            this.label3.TabIndex = 29;
            this.label3.Text = "Conversion Option:";
            // 
            // radioButton1
            // 
            this.radioButton1.AutoSize = true;
            this.radioButton1.Checked = true;
            this.radioButton1.Location = new System.Drawing.Point(10, 58);
            this.radioButton1.Name = "radioButton1";
            this.radioButton1.Size = new System.Drawing.Size(101, 17);
            this.radioButton1.TabIndex = 28;
            this.radioButton1.TabStop = true;
            this.radioButton1.Text = "Single Mapping:";
            this.radioButton1.UseVisualStyleBackColor = true;
            this.radioButton1.CheckedChanged += new System.EventHandler(this.radioButton1_CheckedChanged);
            // 
            // radioButton2
            // 
            this.radioButton2.AutoSize = true;
            this.radioButton2.Location = new System.Drawing.Point(10, 133);
            this.radioButton2.Name = "radioButton2";
            this.radioButton2.Size = new System.Drawing.Size(93, 17);
            this.radioButton2.TabIndex = 29;
            this.radioButton2.Text = "Bulk Mapping:";
            this.radioButton2.UseVisualStyleBackColor = true;
            // 
            // mappingtextBox
            // 
            this.mappingtextBox.Location = new System.Drawing.Point(105, 133);
            this.mappingtextBox.Name = "mappingtextBox";
            this.mappingtextBox.ReadOnly = true;
            this.mappingtextBox.Size = new System.Drawing.Size(345, 20);
            this.mappingtextBox.TabIndex = 30;
            // 
            // testrun
            // 
            this.testrun.Location = new System.Drawing.Point(248, 201);
            this.testrun.Name = "testrun";
            this.testrun.Size = new System.Drawing.Size(92, 23);
            this.testrun.TabIndex = 31;
            this.testrun.Text = "Test Run";
            this.testrun.UseVisualStyleBackColor = true;
            this.testrun.Click += new System.EventHandler(this.testrun_Click);
            // 
            // option
            // 
            this.option.Location = new System.Drawing.Point(471, 162);
            this.option.Name = "option";
            this.option.Size = new System.Drawing.Size(92, 23);
            this.option.TabIndex = 32;
            this.option.Text = "Option>>";
            this.option.UseVisualStyleBackColor = true;
            this.option.Click += new System.EventHandler(this.option_Click);
            // 
            // MainForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(575, 254);
            this.Controls.Add(this.option);
            this.Controls.Add(this.groupBox1);
            this.Controls.Add(this.testrun);
            this.Controls.Add(this.mappingtextBox);
            this.Controls.Add(this.radioButton2);
            this.Controls.Add(this.radioButton1);
            this.Controls.Add(this.loadMapBtn);
            this.Controls.Add(this.statusStrip1);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.btnExit);
            this.Controls.Add(this.btnReplace);
            this.Controls.Add(this.tbReplaceWithUrl);
            this.Controls.Add(this.lblReplaceUrl);
            this.Controls.Add(this.tbFindUrl);
            this.Controls.Add(this.lblFindUrl);
            this.Controls.Add(this.cbUrlType);
            this.Controls.Add(this.tbLookInUrl);
            this.Controls.Add(this.lblSourceUrl);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.Name = "MainForm";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "DocAve URL Convert Tool";
            this.Load += new System.EventHandler(this.ReplaceUrl2007_Load);
            this.statusStrip1.ResumeLayout(false);
            this.statusStrip1.PerformLayout();
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
        #endregion

        #region Form Event
        /// <summary>
        /// Records one start-up entry in the event log.
        /// </summary>
        private void ReplaceUrl2007_Load(object sender, System.EventArgs e)
        {
            mLog.WriteEntry("Replace URL Tool. Version 2007/12/20");
        }

        private void btnExit_Click(object sender, System.EventArgs e)
        {
            try
            {
                // Only a chosen file type can leave the Office helper holding open documents, so
                // cleanup is skipped otherwise. mReplaceOfficeFiles may still be null if no run
                // has happened yet.
                if (mReplaceFileType > -1)
                {
                    if (mReplaceOfficeFiles != null)
                    {
                        mReplaceOfficeFiles.RecyclingResources();
                    }
                    //Do not forget call GarbageCollector
                    GC.Collect();
                }
            }
            catch (Exception ex)
            {
                WriteErrorReport(ex.ToString() );
                mLog.WriteEntry("Exception:" + ex.Message, EventLogEntryType.Warning);
                mLog.WriteEntry("Exception:" + ex.StackTrace);
            }
            finally
            {
                // Exit sits in finally so the application closes even when cleanup throws.
                Application.Exit();
            }
        }

        private void fbFiles_CheckedChanged(object sender, System.EventArgs e)
        {
            try
            {
                    // Enables only the applications detected by CheckOfficeInMachine. Unchecking
                    // first clears both boxes, which raises their own handlers and sets
                    // mReplaceFileType back to -1.
                    if (this.fbFiles.Checked)
                    {
                        if (mHasWord)
                        {
                            wbWord.Enabled = true;
                        }

                        if (mHasExcel)
                        {
                            wbExcel.Enabled = true;
                        }
                    }
                    else
                    {
                        wbWord.Checked = false;
                        wbWord.Enabled = false;
                        wbExcel.Checked = false;
                        wbExcel.Enabled = false;
                    }
            }
            catch (Exception ex)
            {
                WriteErrorReport(ex.ToString() );
                mLog.WriteEntry("Exception:" + ex.Message, EventLogEntryType.Warning);
                mLog.WriteEntry("Exception:" + ex.StackTrace);
            }
        }


        private void wbWord_CheckedChanged(object sender, System.EventArgs e)
        {
                // While a run is active the file type stays as Init fixed it. Otherwise the
                // current combination of boxes is recomputed each time this box changes.
                if (!this.mIsReplaced)
                {
                        this.mReplaceFileType = ReplaceFileType();
                }
        }

        private void wbExcel_CheckedChanged(object sender, System.EventArgs e)
        {
                if (!this.mIsReplaced)
                {
                        this.mReplaceFileType = ReplaceFileType();
                }
        }

        private void config_Click(object sender, System.EventArgs e)
        {
            try
            {
                // The dialog result is not checked. After a cancel the dialog still holds its
                // previous SelectedPath, which the code then uses again.
                folderBrowserDialog1.ShowDialog();
                if (!string.IsNullOrEmpty(folderBrowserDialog1.SelectedPath))
                {
                    this.mTempFilePath = folderBrowserDialog1.SelectedPath;
                    // The text box shows the path without a trailing backslash, while
                    // mTempFilePath gets one so that file names can be appended directly. DoWork
                    // later rebuilds mTempFilePath from this text box.
                    pathtextbox.Text = this.mTempFilePath;
                    if (!this.mTempFilePath.EndsWith("\\"))
                    {
                        this.mTempFilePath += "\\";
                    }
                    // A path that does not exist resets the box to the Desktop folder and clears
                    // the field.
                    if (!Directory.Exists(this.mTempFilePath))
                    {
                        MessageBox.Show("Invalid path, please select another one.", "Information", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        pathtextbox.Text = Environment.GetFolderPath(Environment.SpecialFolder.Desktop);
                        this.mTempFilePath = string.Empty;
                    }
                }
            }
            catch (Exception ex)
            {
                WriteErrorReport(ex.ToString() );
                mLog.WriteEntry("Exception:" + ex.Message, EventLogEntryType.Warning);
                mLog.WriteEntry("Exception:" + ex.StackTrace);
            }
        }

        private void loadMapBtn_Click(object sender, EventArgs e)
        {
            try
            {
                mInputUrl = tbLookInUrl.Text;
                // A look-in URL is required before loading because the area loader takes it as an
                // argument.
                if (string.IsNullOrEmpty(mInputUrl))
                {
                    MessageBox.Show("Please enter look in URL first.","Prompt",MessageBoxButtons.OK,MessageBoxIcon.Warning);
                    return;
                }

                openFileDialog1.ShowDialog();
                mMappingFile = openFileDialog1.FileName;
                openFileDialog1.Dispose();
                if (File.Exists(mMappingFile))
                {
                    // Replace and Test Run stay disabled until RunWorkerCompleted re-enables them
                    // in its finally block.
                    btnReplace.Enabled = false;
                    testrun.Enabled = false;
                    lblMessage.Text = "Loading mapping file...";
                    this.mappingtextBox.Text = mMappingFile;
                    // mOption makes DoWork load the mapping instead of replacing. If the worker is
                    // already busy, no load is started.
                    mOption = "LoadMapping";
                    if (!bw.IsBusy)
                    {
                        bw.RunWorkerAsync();
                    }
                }
                else
                {
                    // Clearing mMappingFile makes the Replace validation ask again for either find
                    // text or a mapping.
                    mMappingFile = string.Empty;
                    MessageBox.Show("No matching mapping file is found.", "Prompt", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                }
            }
            catch (Exception ex)
            {
                WriteErrorReport(ex.ToString() );
                mLog.WriteEntry("Exception:" + ex.Message, EventLogEntryType.Warning);
                mLog.WriteEntry("Exception:" + ex.StackTrace);
            }
        }

        private void radioButton1_CheckedChanged(object sender, EventArgs e)
        {
            // Only radioButton1 has a handler, but it fires whenever either button changes,
            // because checking one unchecks the other. Bulk mode clears and locks the single
            // find/replace boxes, forces Item off, enables Load Mapping and For Area, and forgets
            // any earlier mapping file. Single mode reverses this and turns For Area off.
            if (radioButton2.Checked)
            {
                radioButton1.Checked = false;
                this.tbFindUrl.Text = string.Empty;
                this.tbReplaceWithUrl.Text = string.Empty;
                this.tbFindUrl.Enabled = false;
                this.tbReplaceWithUrl.Enabled = false;
                this.loadMapBtn.Enabled = true;
                this.mMappingFile = string.Empty;
                rlListItem.Checked = false;
                rlListItem.Enabled = false;

                forarea.Checked = false;
                forarea.Enabled = true;
            }
            else
            {
                radioButton2.Checked = false;
                this.tbFindUrl.Enabled = true;
                this.tbReplaceWithUrl.Enabled = true;
                this.loadMapBtn.Enabled = false;
                this.mappingtextBox.Text = string.Empty;
                rlListItem.Enabled = true;

                forarea.Checked = false;
                forarea.Enabled = false;
            }
        }

        private void option_Click(object sender, EventArgs e)
        {
            // Switches between a compact and an expanded layout, chosen by the button text.
            // Expanded adds 141 pixels to the form, grows the options group from 2 to 148 pixels
            // and moves the action buttons below it. Compact returns the group and buttons to
            // their designer positions.
            if (string.Equals(option.Text, "Option>>", StringComparison.OrdinalIgnoreCase))
            {
                this.option.Text = "Option<<";
                this.ClientSize = new System.Drawing.Size(575, 254 + 141);
                groupBox1.Size = new System.Drawing.Size(575, 148);
                groupBox1.Location = new Point(0, 159);
                option.Location = new Point(471, 313);
                testrun.Location = new Point(248, 342);
                btnReplace.Location = new Point(358, 342);
                btnExit.Location = new Point(471, 342);
                
            }
            else
            {
                this.option.Text = "Option>>";
                this.ClientSize = new System.Drawing.Size(575, 254 + 1);
                groupBox1.Size = new System.Drawing.Size(575, 2);
                groupBox1.Location = new Point(0, 191);
                option.Location = new Point(471, 162);
                testrun.Location = new Point(248, 201);
                btnReplace.Location = new Point(358, 201);
                btnExit.Location = new Point(471, 201);
            }
        }

        private void forarea_CheckedChanged(object sender, EventArgs e)
        {
            // Area mode turns off and locks Case Sensitive, Replace Relative URL and Item. With
            // Case Sensitive unchecked, the next run sets mIsIgnore to true, so matching ignores
            // case. Leaving area mode unlocks the first two boxes but leaves Item as it is.
            if (forarea.Checked)
            {
                mForArea = true;
                cbIgnore.Checked = false;
                cbIgnore.Enabled = false;
                cbRelative.Checked = false;
                cbRelative.Enabled = false;
                rlListItem.Checked = false;
                rlListItem.Enabled = false;
                
            }
            else
            {
                mForArea = false;
                cbIgnore.Checked = false;
                cbIgnore.Enabled = true;
                cbRelative.Checked = false;
                cbRelative.Enabled = true;
            }
       }

        private void btnReplace_Click(object sender, EventArgs e)
        {
            try
            {
                // A real run: ReplaceContent builds and sends UPDATEs, and the helpers receive
                // false as their test-run flag.
                mIsTestRun = false;
                mOption = "ReplaceURL";
                // Every input is copied into fields here on the UI thread, because DoWork and the
                // helpers read these fields rather than the controls.
                mLookInUrl = this.tbLookInUrl.Text;
                mLookInUrlType = this.cbUrlType.SelectedIndex;
                mFindUrl = this.tbFindUrl.Text;
                mReplaceWithUrl = this.tbReplaceWithUrl.Text;
                mIsRelative = this.cbRelative.Checked;
                // The box is labelled Case Sensitive, so its inverse gives mIsIgnore: unchecked
                // means case-insensitive matching.
                mIsIgnore = !this.cbIgnore.Checked;
                mIsReplaceItemsChecked = this.rlListItem.Checked;
                mIsReplaceWebpartChecked = this.wbWebpart.Checked;
                mIsReplaceArticlePageChecked = this.articlepage.Checked;
                if (string.IsNullOrEmpty(mLookInUrl))
                {
                    MessageBox.Show("Please enter the look in URL.", "Information", MessageBoxButtons.OK, MessageBoxIcon.Information);
                    this.tbLookInUrl.Focus();
                    return;
                }
                mLookInUrl = mLookInUrl.Trim();
                mLookInUrl = HttpUtility.UrlDecode(mLookInUrl);
                if (!mLookInUrl.StartsWith("http://") && !mLookInUrl.StartsWith("https://"))
                {
                    MessageBox.Show("Invalid URL. It must start with “http://” or “https://”.", "Information", MessageBoxButtons.OK, MessageBoxIcon.Information);
                    this.tbLookInUrl.Focus();
                    return;
                }
                // The chosen index later selects the scope method in DoWork's switch.
                if (mLookInUrlType < 0)
                {
                    MessageBox.Show("Please select the URL scope.", "Information", MessageBoxButtons.OK, MessageBoxIcon.Information);
                    this.cbUrlType.Focus();
                    return;
                }
                // Either single find text or a loaded mapping file is enough to pass. In bulk mode
                // mFindUrl stays empty.
                if (string.IsNullOrEmpty(mFindUrl) && string.IsNullOrEmpty(this.mMappingFile))
                {
                    MessageBox.Show("Please enter the URL you want to replace or load mapping from.", "Information", MessageBoxButtons.OK, MessageBoxIcon.Information);
                    this.tbFindUrl.Focus();
                    return;
                }
                if (radioButton1.Checked && !string.IsNullOrEmpty(this.mFindUrl))
                {
                    mFindUrl = mFindUrl.Trim();
                    if (mIsRelative)
                    {
                        mFindUrl = GetRelativeUrl(mFindUrl);
                        mReplaceWithUrl = GetRelativeUrl(mReplaceWithUrl);
                    }
                    mReplaceUrl.mPairsFromConfig.Clear();
                    mReplaceUrl.mPairsFromConfig.Add(mFindUrl, mReplaceWithUrl);
                }

                //if other replace method selected, but is empty
                if (mReplaceFileType <= -1 && !this.rlListItem.Checked && !this.wbWebpart.Checked && !this.articlepage.Checked )
                {
                    MessageBox.Show("Please select a replace URL type.", "Information", MessageBoxButtons.OK, MessageBoxIcon.Information);
                    this.rlListItem.Focus();
                    return;
                }
                lblMessage.Text = "";
                // Init must run before the worker starts, because it resets the counters and
                // builds the helper objects that DoWork calls.
                Init();
                this.config.Enabled = false;
                btnReplace.Enabled = false;
                testrun.Enabled = false;
                this.progressBar1.Visible = true;
                this.lblShowPercent.Visible = true;
                this.progressBar1.Value = 0;
                this.lblShowPercent.Text = "0%";
                // Marks the run as active so the Word and Excel handlers stop recomputing the file
                // type. RunWorkerCompleted clears the flag again.
                mIsReplaced = true;
                if (!bw.IsBusy)
                {
                    bw.RunWorkerAsync();
                }
            }
            catch (Exception ex)
            {
                WriteErrorReport(ex.ToString());
                mLog.WriteEntry("Exception:" + ex.Message, EventLogEntryType.Warning);
                mLog.WriteEntry("Exception:" + ex.StackTrace);
            }
        }

        

        private void testrun_Click(object sender, EventArgs e)
        {
            try
            {
                // Same validation and start-up as btnReplace_Click. The only difference is
                // mIsTestRun, which makes ReplaceContent report matches without building or
                // running UPDATEs, and which is also passed to each helper.
                mIsTestRun = true;

                mOption = "ReplaceURL";
                mLookInUrl = this.tbLookInUrl.Text;
                mLookInUrlType = this.cbUrlType.SelectedIndex;
                mFindUrl = this.tbFindUrl.Text;
                mReplaceWithUrl = this.tbReplaceWithUrl.Text;
                mIsRelative = this.cbRelative.Checked;
                mIsIgnore = !this.cbIgnore.Checked;
                mIsReplaceItemsChecked = this.rlListItem.Checked;
                mIsReplaceWebpartChecked = this.wbWebpart.Checked;
                mIsReplaceArticlePageChecked = this.articlepage.Checked;
                if (string.IsNullOrEmpty(mLookInUrl))
                {

                    MessageBox.Show("Please enter the look in URL.","Information",MessageBoxButtons.OK,MessageBoxIcon.Information);
                    this.tbLookInUrl.Focus();

                    return;
                }
                mLookInUrl = mLookInUrl.Trim();
                mLookInUrl = HttpUtility.UrlDecode(mLookInUrl);
                if (!mLookInUrl.StartsWith("http://") && !mLookInUrl.StartsWith("https://"))
                {

                    MessageBox.Show("Invalid URL. It must start with “http://” or “https://”.", "Information", MessageBoxButtons.OK, MessageBoxIcon.Information);
                    this.tbLookInUrl.Focus();
                    return;
                }
                if (mLookInUrlType < 0)
                {

                    MessageBox.Show("Please select the URL scope.", "Information", MessageBoxButtons.OK, MessageBoxIcon.Information);
                    this.cbUrlType.Focus();
                    return;
                }
                if (string.IsNullOrEmpty(mFindUrl) && string.IsNullOrEmpty(this.mMappingFile))
                {
                    MessageBox.Show("Please enter the URL you want to replace or load mapping from.", "Information", MessageBoxButtons.OK, MessageBoxIcon.Information);
                    this.tbFindUrl.Focus();
                    return;
                }
                // As in btnReplace_Click, the single pair replaces any earlier pairs before Init
                // builds the helpers.
                if (radioButton1.Checked && !string.IsNullOrEmpty(this.mFindUrl))
                {
                    mFindUrl = mFindUrl.Trim();
                    if (mIsRelative)
                    {
                        mFindUrl = GetRelativeUrl(mFindUrl);
                        mReplaceWithUrl = GetRelativeUrl(mReplaceWithUrl);
                    }
                    mReplaceUrl.mPairsFromConfig.Clear();
                    mReplaceUrl.mPairsFromConfig.Add(mFindUrl, mReplaceWithUrl);
                }

                //if other replace method selected, but is empty
                if (mReplaceFileType <= -1 && !this.rlListItem.Checked && !this.wbWebpart.Checked && !this.articlepage.Checked )
                {
                    MessageBox.Show("Please select a replace URL type.", "Information", MessageBoxButtons.OK, MessageBoxIcon.Information);
                    this.rlListItem.Focus();
                    return;
                }
                lblMessage.Text = "";
                Init();
                this.config.Enabled = false;
                btnReplace.Enabled = false;
                testrun.Enabled = false;
                this.progressBar1.Visible = true;
                this.lblShowPercent.Visible = true;
                this.progressBar1.Value = 0;
                this.lblShowPercent.Text = "0%";
                mIsReplaced = true;
                if (!bw.IsBusy)
                {
                    bw.RunWorkerAsync();
                }
            }
            catch (Exception ex)
            {
                WriteErrorReport(ex.ToString() );
                mLog.WriteEntry("Exception:" + ex.Message, EventLogEntryType.Warning);
                mLog.WriteEntry("Exception:" + ex.StackTrace);
            }
        }
        #endregion

        #region public void ReplaceURL()
        private void backgroundWorker1_DoWork(object sender, System.ComponentModel.DoWorkEventArgs e)
        {
            try
            {

                // Mapping load: opens fresh report files under the report path, then hands the
                // file to the area loader or the normal loader. Both loaders get the worker for
                // progress and count the loaded pairs into mMappingCount.
                if (string.Equals(mOption, "LoadMapping", StringComparison.OrdinalIgnoreCase))
                {//According load mapping

                    mTempFilePath = pathtextbox.Text;
                    if (!mTempFilePath.EndsWith("\\"))
                    {
                        mTempFilePath += "\\";
                    }
                    this.ConfigTempFilePath();
                    if (mForArea)
                    {
                        mReplaceUrlForArea.Init(writeReport, writeErrorReport);
                        mRs = mReplaceUrlForArea.LoadMappingXML(mMappingFile, mInputUrl, true, this.bw, ref mMappingCount);
                    }
                    else
                    {
                        mReplaceUrl.Init(writeReport, writeErrorReport,mIsIgnore);
                        mRs = mReplaceUrl.LoadMappingXML(mMappingFile,cbRelative.Checked, this.bw, ref mMappingCount);
                    }
                    // Any non-zero result rejects the file, and mMappingFile is cleared so that
                    // Replace asks for a mapping again.
                    if (mRs != 0)
                    {
                        this.mMappingFile = string.Empty;
                        MessageBox.Show("The mapping file you selected is invalid, please select another one.", "Prompt", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    }
                    // Tells the next replace run to keep writing into the report files opened
                    // here.
                    this.IsJustLoadMapping = true;

                }

                // Replace run: opens new report files unless a mapping load has just opened them,
                // then runs one scope method by index. 0 is web application, 1 site, 2 subsite and
                // 3 list.
                if (string.Equals(mOption, "ReplaceURL", StringComparison.OrdinalIgnoreCase))
                {
                    if (!IsJustLoadMapping)
                    {
                        mTempFilePath = this.pathtextbox.Text;
                        if (!mTempFilePath.EndsWith("\\"))
                        {
                            mTempFilePath += "\\";
                        }
                        this.ConfigTempFilePath();
                    }

                    switch (mLookInUrlType)
                    {
                        case 0: ReplaceWebApplication(mLookInUrl);
                            break;
                        case 1: ReplaceSite(mLookInUrl);
                            break;
                        case 2: ReplaceSubSite(mLookInUrl);
                            break;
                        case 3: ReplaceList(mLookInUrl);
                            break;
                    }

                    // Cleared so that a later replace without a new load gets its own report
                    // files.
                    IsJustLoadMapping = false;
                }
            }
            catch (Exception ex)
            {
               WriteErrorReport(ex.ToString());
               mLog.WriteEntry("Exception:" + ex.Message, EventLogEntryType.Warning);
               mLog.WriteEntry("Exception:" + ex.StackTrace);
             }
             finally
             {
                 // Runs after either job. It only sets CancellationPending, and the worker then
                 // completes in the normal way.
                 this.bw.CancelAsync();
             }

        }

        private void backgroundWorker1_ProgressChanged(object sender, System.ComponentModel.ProgressChangedEventArgs e)
        {
            try
            {
                // Only replace runs move the bar, and a mapping load only updates the message.
                // Values above 99 are shown as 99, so 100% appears only when RunWorkerCompleted
                // finishes the run.
                if (string.Equals(mOption, "ReplaceURL", StringComparison.OrdinalIgnoreCase))
                {
                    if (e.ProgressPercentage > 99)
                    {
                        this.progressBar1.Value = 99;
                        this.lblShowPercent.Text = "99%";
                    }
                    else
                    {
                        this.progressBar1.Value = e.ProgressPercentage;
                        this.lblShowPercent.Text = e.ProgressPercentage.ToString() + "%";
                    }
                }
                // UserState carries the status text. An empty status leaves the previous message
                // in place.
                if (!string.IsNullOrEmpty(e.UserState.ToString()))
                {
                    this.lblMessage.Text = e.UserState.ToString();
                }
                this.statusStrip1.Refresh();
            }
            catch (Exception ex)
            {
                WriteErrorReport(ex.ToString() );
                mLog.WriteEntry("Exception:" + ex.Message, EventLogEntryType.Warning);
                mLog.WriteEntry("Exception:" + ex.StackTrace);
            }
        }

        private void backgroundWorker1_RunWorkerCompleted(object sender, System.ComponentModel.RunWorkerCompletedEventArgs e)
        {
            try
            {

                // A mapping load ends by showing how many pairs were loaded, and its report files
                // stay open for the next replace.
                if (string.Equals(mOption, "LoadMapping", StringComparison.OrdinalIgnoreCase))
                {
                    lblMessage.Text = "Completed MappingCount(" + mMappingCount + ")";
                    this.Refresh();
                }
                else
                {
                    // Replace run: releases the SharePoint objects kept in fields and writes the
                    // totals through ShowResult while the detail writer is still open. It then
                    // flushes and closes both writers.
                    if (mWeb != null)
                    {
                        mWeb.Dispose();
                    }
                    if (mSite != null)
                    {
                        mSite.Close();
                        mSite.Dispose();
                    }
                    ShowResult();
                    if (mSWriter != null)
                    {
                        mSWriter.Flush();
                        mSWriter.Dispose();
                    }
                    // ShowResult's call to IsErrorReportEmpty has normally already closed this
                    // writer and set it to null.
                    if (mSWriterError != null)
                    {
                        mSWriterError.Flush();
                        mSWriterError.Dispose();
                    }
                    if (this.progressBar1.Value != 100)
                    {
                        this.progressBar1.Value = 100;
                        this.lblShowPercent.Text = "100%";
                    }
                    mIsReplaced = false;
                    config.Enabled = true;
                  }
             }
             catch (Exception ex)
             {
                WriteErrorReport(ex.ToString() );
                mLog.WriteEntry("Exception:" + ex.Message, EventLogEntryType.Warning);
                mLog.WriteEntry("Exception:" + ex.StackTrace);
             }
            finally
             {
                 // Both buttons come back even if completion throws.
                 btnReplace.Enabled = true;
                 testrun.Enabled = true;

             }
        }

        private void CheckOfficeInMachine()
        {

            Microsoft.Win32.RegistryKey hklm = null;

            try
            {
                // Looks for Word and Excel subkeys, compared without regard to case, under the
                // Office key in HKLM. A missing key leaves both flags false.
                hklm = Microsoft.Win32.Registry.LocalMachine;
                hklm = hklm.OpenSubKey(@"Software\Microsoft\Office\12.0");
                if (hklm != null)
                {
                    string[] subKeys = hklm.GetSubKeyNames();
                    foreach (string subKey in subKeys)
                    {
                        if (string.Equals(subKey, "Word", StringComparison.OrdinalIgnoreCase))
                        {
                            mHasWord = true;
                        }
                        else if (string.Equals(subKey, "Excel", StringComparison.OrdinalIgnoreCase))
                        {
                            mHasExcel = true;
                        }

                    }
                }
            }
            catch (Exception ex)
            {
                WriteErrorReport(ex.ToString());
                mLog.WriteEntry("Exception:" + ex.Message, EventLogEntryType.Warning);
                mLog.WriteEntry("Exception:" + ex.StackTrace);
            }
            finally
            {
                if (hklm != null)
                {
                    hklm.Close();
                }
            }

            //The first control checks for the existence of the subkey in the HKLM registry for Word 2007 or Excel 2007.
            //If subkey for Word 2007 or Excel 2007 does not exist, the whole check box is disabled.
            if (!mHasWord && !mHasExcel)
            {
                fbFiles.Checked = false;
                fbFiles.Enabled = false;
            }
            else
            {
                // Checking Document here runs fbFiles_CheckedChanged, which enables the Word and
                // Excel boxes for the applications found.
                fbFiles.Checked = true;
                fbFiles.Enabled = true;
            }

            //Second and third checks for the existence of the Word and Excel subkey.
            //i.e. if the Word 2007 subkey exists then the Word checkbox will be checked,
            //else it will be unchecked and disabled.
            if (mHasWord)
            {
                // Each of these Checked assignments raises its box's handler. With both
                // applications found, mReplaceFileType becomes 1 after the Word line and 0 after
                // the Excel line.
                wbWord.Checked = true;
            }
            else
            {
                wbWord.Checked = false;
                wbWord.Enabled = false;
            }

            if (mHasExcel)
            {
                wbExcel.Checked = true;
            }
            else
            {
                wbExcel.Checked = false;
                wbExcel.Enabled = false;

            }
        }
        #endregion

        #region Replace Method
        private void ReplaceWebApplication(string url)
        {

            try
            {
                // Resolves the web application from any URL inside it.
                SPWebApplication webApplication = SPWebApplication.Lookup(new Uri(url));
                mItemTempUrl = webApplication.AlternateUrls.GetResponseUrl(SPUrlZone.Default).Uri.ToString();
                mItemTempUrl = mItemTempUrl.Substring(0, mItemTempUrl.LastIndexOf("/"));
                WriteReport("WebApplication:" + mItemTempUrl + "\r\n");
                if (mIsReplaceItemsChecked)
                {
                    WriteReport("\r\n(Replaced items)");
                    this.mWebApp = webApplication;
                    // Counts the rows of all site collections first and sets the per-row progress
                    // share, so the per-site ReplaceSite() calls skip their own count.
                    SelectWebApplicationCount();
                    if (mRecordCount != 0)
                    {
                        // ReplaceSite() works through mSite, so it is set to each site first, and
                        // the site is disposed afterwards.
                        foreach (SPSite site in webApplication.Sites)
                        {
                            try
                            {
                                this.mSite = site;
                                WriteReport("Site:" + site.Url + "\r\n");
                                ReplaceSite();
                            }
                            finally
                            {
                                site.Dispose();
                            }
                        }
                    }
                    else
                    {
                        // With no rows in the whole web application, the item part of the bar is
                        // reported at once.
                        ItemPercentProgress(string.Empty);
                    }
                }
                if (mIsReplaceWebpartChecked)
                {
                    WriteReport("\r\n(Replaced webpart page)");
                    // The remaining kinds are each handed to their helper for the whole web
                    // application, in the order web parts, article pages, files.
                    mReplaceWebpartUrl.ProcessWebpartUrlInWebApplication(webApplication);
                    
                }

                if (mIsReplaceArticlePageChecked)
                {
                    WriteReport("\r\n(Replaced article page)");
                    mReplaceArticlePageUrl.ProcessWebApplicationArticlePage(webApplication);
                }

                if (mReplaceFileType > -1)
                {
                    WriteReport("\r\n(Replaced files)");
                    mReplaceOfficeFiles.ProcessWebApplicationFiles(webApplication);
                    mReplaceOfficeFiles.RecyclingResources();

                    //Must call GarbageCollector, or Files still opened
                    GC.Collect();
                }
            }
            catch (Exception ex)
            {
                WriteErrorReport(ex.ToString() );
                mLog.WriteEntry("Exception:" + ex.Message, EventLogEntryType.Warning);
                mLog.WriteEntry("Exception:" + ex.StackTrace);
            }
        }

        private void ReplaceSite(string url)
        {
            try
            {
                // mSite is kept in a field so GetDBConnection and the Select methods can use it.
                // RunWorkerCompleted closes and disposes it.
                mSite = new SPSite(url);
                WriteReport("Site:" + mSite.Url + "\r\n");
                if (mIsReplaceItemsChecked)
                {

                    mItemTempUrl = mSite.Url.Substring(0, mSite.Url.IndexOf(mSite.ServerRelativeUrl));
                    WriteReport("\r\n(Replaced items)");
                    ReplaceSite();

                }
                if (mIsReplaceWebpartChecked)
                {
                    WriteReport("\r\n(Replaced webpart page)");
                    mReplaceWebpartUrl.ProcessWebpartUrlInSite(mSite);
                }

                if (mIsReplaceArticlePageChecked)
                {
                    WriteReport("\r\n(Replaced article page)");
                    mReplaceArticlePageUrl.ProcessSiteArticlePage(mSite,false);
                }

                if (mReplaceFileType > -1)
                {
                    WriteReport("\r\n(Replaced files)");
                    mReplaceOfficeFiles.ProcessSiteFiles(mSite);
                    mReplaceOfficeFiles.RecyclingResources();
                    //Must call GarbageCollector, or Files still opened
                    GC.Collect();
                }
            }
            catch (Exception ex)
            {
                WriteErrorReport(ex.ToString() );
                mLog.WriteEntry("Exception:" + ex.Message, EventLogEntryType.Warning);
                mLog.WriteEntry("Exception:" + ex.StackTrace);
            }
        }

        private void ReplaceSite()
        {
            
            try
            {
                // Opens a connection to this site's content database. ReplaceContent closes it.
                GetDBConnection();
                // mProgressLength is still 0 only in site scope. In web application scope,
                // SelectWebApplicationCount has already set the total and the share.
                if (mProgressLength == 0)
                {
                    SelectSiteCount();
                }
                // SelectSite leaves its reader in mDataReader for ReplaceContent to read and
                // close.
                if (mRecordCount != 0)
                {
                    SelectSite();
                    if (mDataReader != null)
                    {
                        ReplaceContent();
                    }
                }
                else if (mLookInUrlType == 1)
                {
                    // An empty site reports its fixed share only in site scope. Web application
                    // scope handles the empty case in ReplaceWebApplication.
                    ItemPercentProgress(string.Empty);
                }
                
            }
            catch (Exception ex)
            {
                WriteErrorReport(ex.ToString() );
                mLog.WriteEntry("Exception:" + ex.Message, EventLogEntryType.Warning);
                mLog.WriteEntry("Exception:" + ex.StackTrace);
            }
            
        }

        private void ReplaceSubSite(string url)
        {

            SPWeb subWeb = null;
            string orginalUrl = string.Empty;
            string webApplicationUrl = string.Empty;
            try
            {
                mSite = new SPSite(url);
                if (url.EndsWith(".aspx") && url.LastIndexOf('/') > 0)
                {
                    url = url.Substring(0, url.LastIndexOf("/"));
                }
                // The URL of the site collection itself means its root web.
                if (string.Equals(url, mSite.Url, StringComparison.OrdinalIgnoreCase))
                {
                    subWeb = mSite.RootWeb;
                }
                else
                {
                    // Otherwise the text after the site URL and its slash is the web's path inside
                    // the collection, here sub, which AllWebs looks up.
                    url = url.Substring((this.mSite.Url.Length + 1));
                    webApplicationUrl = mSite.WebApplication.AlternateUrls.GetResponseUrl(SPUrlZone.Default).Uri.ToString();
                    orginalUrl = mSite.Url + "/" + url;
                    orginalUrl = orginalUrl.Substring(webApplicationUrl.Length) + "/";
                    if (!string.IsNullOrEmpty(url))
                    {
                        subWeb = mSite.AllWebs[url];
                    }
                }
                if (subWeb != null)
                {
                    // mWeb is needed by SelectListCount and is disposed in RunWorkerCompleted.
                    mWeb = subWeb;
                    WriteReport("SubSite:" + subWeb.Url + "\r\n");
                    if (mIsReplaceItemsChecked)
                    {
                        mItemTempUrl = mSite.Url.Substring(0, mSite.Url.IndexOf(mSite.ServerRelativeUrl));
                        WriteReport("\r\n(Replaced items)");
                        // Each list goes through ReplaceList(SPList). The first call counts the
                        // rows of every list in the subsite, because SelectListCount adds up all
                        // lists in scope 2.
                        foreach (SPList list in subWeb.Lists)
                        {
                            ReplaceList(list);
                            // A total of zero after the first list means no list has rows, so the
                            // fixed item share is reported and the loop stops.
                            if (mRecordCount == 0)
                            {
                                ItemPercentProgress(string.Empty);

                                break;
                            }
                        }

                    }
                    if (mIsReplaceWebpartChecked)
                    {
                        WriteReport("\r\n(Replaced webpart page)");
                        mReplaceWebpartUrl.ProcessWebpartUrlInSubSite(mSite, subWeb);
                    }
                    if (mIsReplaceArticlePageChecked)
                    {
                        WriteReport("\r\n(Replaced article page)");
                        mReplaceArticlePageUrl.ProcessSubSiteArticlePage(mSite, subWeb,orginalUrl);
                    }
                    if (mReplaceFileType > -1)
                    {
                        WriteReport("\r\n(Replaced files)");
                        mReplaceOfficeFiles.ProcessSubSiteFiles(mSite, subWeb, orginalUrl);
                        mReplaceOfficeFiles.RecyclingResources();

                        //Must call GarbageCollector, or Files still opened
                        GC.Collect();
                    }
                }
            }
            catch (Exception ex)
            {
                WriteErrorReport(ex.ToString() );
                mLog.WriteEntry("Exception:" + ex.Message, EventLogEntryType.Warning);
                mLog.WriteEntry("Exception:" + ex.StackTrace);
            }
        }

        private void ReplaceList(string url)
        {
            string webApplicationUrl = string.Empty;
            SPList list = null;
            try
            {
                mSite = new SPSite(url);
                webApplicationUrl = mSite.WebApplication.AlternateUrls.GetResponseUrl(SPUrlZone.Default).Uri.ToString();
                // Stripping the web application URL and ensuring a leading slash gives a
                // server-relative path such as /sites/a/Lists/Tasks/AllItems.aspx. It must equal a
                // list's DefaultViewUrl exactly, including case.
                url = url.Substring(webApplicationUrl.Length);
                if (!url.StartsWith("/"))
                {
                    url = "/" + url;
                }
                // Every web of the site collection is searched, and a match sets both mWeb and
                // list.
                foreach (SPWeb web in mSite.AllWebs)
                {
                    foreach (SPList l in web.Lists)
                    {
                        if (l.DefaultViewUrl.Equals(url))
                        {
                            mWeb = web;
                            list = l;
                            break;
                        }
                    }
                }
                if (list != null)
                {
                    // The report shows the view path relative to its parent web, appended to the
                    // web's URL.
                    url = list.DefaultViewUrl.Substring((list.ParentWebUrl.Length + 1));
                    url = this.mWeb.Url + "/" + url;

                    WriteReport("List:" + url + "\r\n");
                    if (mIsReplaceItemsChecked)
                    {
                        mItemTempUrl = mSite.Url.Substring(0, mSite.Url.IndexOf(mSite.ServerRelativeUrl));
                        WriteReport("\r\n(Replaced items)");
                        ReplaceList(list);

                    }
                    // Web part pages are processed only for document libraries. The other kinds
                    // run for any list type.
                    if (mIsReplaceWebpartChecked && list.BaseType == SPBaseType.DocumentLibrary)
                    {
                        WriteReport("\r\n(Replaced webpart page)");
                        mReplaceWebpartUrl.ProcessWebpartUrlInList(mSite, mWeb, list);
                    }
                    if (mIsReplaceArticlePageChecked)
                    {
                        WriteReport("\r\n(Replaced article page)");
                        mReplaceArticlePageUrl.ProcessListArticlePage(mSite, mWeb, list);
                    }
                    if (mReplaceFileType > -1)
                    {
                        WriteReport("\r\n(Replaced files)");
                        mReplaceOfficeFiles.ProcessListFiles(mSite, list);
                        mReplaceOfficeFiles.RecyclingResources();

                        //Must call GarbageCollector, or Files still opened
                        GC.Collect();
                    }
                }
            }
            catch (Exception ex)
            {
                WriteErrorReport(ex.ToString() );
                mLog.WriteEntry("Exception:" + ex.Message, EventLogEntryType.Warning);
                mLog.WriteEntry("Exception:" + ex.StackTrace);
            }
        }

        private void ReplaceList(SPList list)
        {
            try
            {
                mLog.WriteEntry("work on the list:" + list.DefaultViewUrl);
                GetDBConnection();
                // The count is taken only while mRecordCount is 0: once in list scope, and on the
                // first list in subsite scope, where it covers all lists.
                if (mRecordCount == 0)
                {
                    SelectListCount(list);
                }
                if (mRecordCount != 0)
                {
                    SelectList(list);
                    if (mDataReader != null)
                    {
                        ReplaceContent();
                    }
                }
                else if (mLookInUrlType == 3)
                {
                    // An empty list reports its fixed share only in list scope. Subsite scope
                    // handles the empty case in ReplaceSubSite.
                    ItemPercentProgress(string.Empty);
                }
            }
            catch (Exception ex)
            {
                WriteErrorReport(ex.ToString() );
                mLog.WriteEntry("Exception ReplaceList:" + ex.Message, EventLogEntryType.Warning);
                mLog.WriteEntry("Exception ReplaceList:" + ex.StackTrace);
            }
        }

        /// <summary>
        /// Reads every row from mDataReader and replaces the find text in each non-null nvarchar
        /// and ntext column, reporting each change. Unless this is a test run, it writes each
        /// changed item back with its own UPDATE. The reader, command and connection are always closed at
        /// the end.
        /// </summary>
        private void ReplaceContent()
        {
            Hashtable htFieldValues = null;
            ArrayList alSqls = null;
            StringBuilder sbFieldValue = null;
            int index = 0;
            String sFieldName = string.Empty;
            String sFieldValue = string.Empty;

            StringBuilder sbSQL = null;

            string sFieldValueTemp = string.Empty;
            string ParaItemID = string.Empty;
            string ParaListID = string.Empty;
            string strCommand = string.Empty;
            try
            {
                htFieldValues = new Hashtable();
                alSqls = new ArrayList();
                ArrayList alParaRanges = new ArrayList();

                mIsReplaced = true;
                // firstChange and firstChangeCount make the item header (ID and URL) appear once
                // per item however many of its columns change, and count the item once in
                // mReplaceCount.
                bool firstChange = false;
                int firstChangeCount = 0;
                int i;
                while (mDataReader.Read())
                {
                    try
                    {
                        firstChange = false;
                        firstChangeCount = 0;
                        // mProgressCount grows for every row read, changed or not, and drives the
                        // bar through ItemPercentProgress.
                        mProgressCount++;

                        // Columns 2 and 3 are tp_DirName and tp_LeafName, joined into the item's
                        // path for the status text.
                        ItemPercentProgress("Item: " + ProcessShowName(mDataReader.GetValue(2).ToString() + "/" + mDataReader.GetValue(3).ToString()));
                        htFieldValues.Clear();
                        for (i = 0; i < (SQL_NVARCHAR_NUM + SQL_NTEXT_NUM); i++)
                        {
                            index = i + 4;//tp_ID, tp_ListId, tp_DirName, tp_LeafName are first four fielditems
                            if (!this.mDataReader.IsDBNull(index))
                            {

                                sFieldName = this.mDataReader.GetName(index);
                                sFieldValue = this.mDataReader.GetString(index);
                                if (mIsIgnore)
                                {
                                    if (!string.IsNullOrEmpty(mFindUrl) && sFieldValue.ToLower().IndexOf(mFindUrl.ToLower()) >= 0)
                                    {
										sFieldValueTemp = sFieldValue;
                                        sFieldValue = Regex.Replace(sFieldValue, Regex.Escape(mFindUrl), mReplaceWithUrl.Replace("$", "$$"), RegexOptions.IgnoreCase);
                                        // Every matched column is queued for the UPDATE, keyed by
                                        // its column name.
                                        htFieldValues.Add(sFieldName, sFieldValue);
                                        if (!string.Equals(sFieldValueTemp, sFieldValue, StringComparison.OrdinalIgnoreCase))
                                        {
                                            if (firstChangeCount == 0)
                                            {

                                                this.mReplaceCount++;
                                                WriteReport("ID:" + mCurrentItemID + "\r\nItem: " + this.mItemTempUrl + "/" + this.mDataReader.GetValue(2).ToString() + "/" + this.mDataReader.GetValue(3).ToString());
                                                firstChange = true;
                                                mCurrentItemID++;

                                                firstChangeCount++;
                                            }
                                            // Each changed column is reported as the old value
                                            // followed by the new value in parentheses.
                                            WriteReport(sFieldValueTemp + "(" + sFieldValue + ")");
                                        }
                                    }
                                }
                                else
                                {
                                    // Case-sensitive path: ordinal IndexOf and String.Replace,
                                    // with no pattern handling.
                                    if (!string.IsNullOrEmpty(mFindUrl) && sFieldValue.IndexOf(mFindUrl) >= 0)
                                    {
                                        sFieldValueTemp = sFieldValue;
                                        sFieldValue = sFieldValue.Replace(mFindUrl, mReplaceWithUrl);
                                        htFieldValues.Add(sFieldName, sFieldValue);
                                        if (!string.Equals(sFieldValueTemp, sFieldValue, StringComparison.Ordinal))
                                        {
                                            if (firstChangeCount == 0)
                                            {
                                                this.mReplaceCount++;
                                                WriteReport("ID:" + mCurrentItemID + "\r\nItem: " + this.mItemTempUrl + "/" + this.mDataReader.GetValue(2).ToString() + "/" + this.mDataReader.GetValue(3).ToString() );
                                                firstChange = true;
                                                mCurrentItemID++;
                                                firstChangeCount++;
                                            }
                                            WriteReport(sFieldValueTemp + "(" + sFieldValue + ")");
                                        }
                                    }
                                }

                            }
                        }
                        if (firstChange)
                        {
                            WriteReport("----------------------------------------------\r\n");
                        }
                        // Test runs and rows without a match add nothing to the command.
                        if (this.mIsTestRun == false && htFieldValues.Count > 0)
                        {
                            // paraStart marks where this item's parameters begin, after the
                            // @tp_SiteId and @tp_ListId left by the select. In site scope one
                            // parameter exists, so an item with two changed columns gets
                            // parameters 1 to 4 and the range [1, 5).
                            int paraStart = this.mSqlCommand.Parameters.Count;
                            sbFieldValue = new StringBuilder(256);
                            foreach (DictionaryEntry de in htFieldValues)
                            {
                                // Each parameter name ends in mItemCount so every item's
                                // parameters stay distinct on the shared command. The
                                // first updated item uses names like @nvarchar3_0, @tp_ID_0 and
                                // @tp_ListID_0, and the next item uses _1. mItemCount must
                                // therefore change only after all of this item's parameters are
                                // added.
                                sFieldValueTemp = BuildFieldParameter(de.Key.ToString());//replace SPECIAL characters
                                // The SET list pairs each column name with its parameter, e.g.
                                // nvarchar3=@nvarchar3_0 followed by a comma.
                                sbFieldValue.Append(de.Key + "=" + sFieldValueTemp + ",");//replace SPECIAL characters
                                this.mSqlCommand.Parameters.AddWithValue(sFieldValueTemp, de.Value);//replace SPECIAL characters
                            }
                            ParaItemID = BuildFieldParameter("tp_ID");//replace SPECIAL characters
                            ParaListID = BuildFieldParameter("tp_ListID");//replace SPECIAL characters
                            // Each changed item becomes one UPDATE line keyed by tp_ID and
                            // tp_ListId. Column names come from the reader and values travel only
                            // as parameters. The lines are collected here and sent one by one after
                            // the reader closes.
                            this.mSqlCommand.Parameters.AddWithValue(ParaItemID, this.mDataReader.GetInt32(0));//replace SPECIAL characters
                            this.mSqlCommand.Parameters.AddWithValue(ParaListID, this.mDataReader.GetGuid(1));//replace SPECIAL characters
                            // TrimEnd removes the final comma of the SET list, and the WHERE
                            // clause uses the two key parameters built just above.
                            alSqls.Add("UPDATE [AllUserData] SET " + sbFieldValue.ToString().TrimEnd(',') + " WHERE tp_ID=" + ParaItemID + " AND tp_ListId=" + ParaListID);//replace SPECIAL characters
                            alParaRanges.Add(new int[] { paraStart, this.mSqlCommand.Parameters.Count });
                            mItemCount++;
                        }
                    }
                    catch
                    {
                        // A failure on one row counts it as failed, and the loop moves on to the
                        // next row.
                        this.mFailedCount++;
                    }
                }
                // The reader must be closed before the UPDATE statements run. They use the same
                // connection and command, and a connection cannot run a second command while a
                // reader on it is still open.
                mDataReader.Close();
                if (this.mIsTestRun == false && alSqls.Count > 0)
                {
                    // All parameters are copied out first, because Clear below removes them from
                    // the collection. Each UPDATE then gets back only the slice recorded for its
                    // item, so the select's own parameters, which come before the first range, are
                    // not re-added.
                    SqlParameter[] paras = new SqlParameter[mSqlCommand.Parameters.Count];
                    mSqlCommand.Parameters.CopyTo(paras, 0);
                    for (i = 0; i < alSqls.Count; i++)
                    {
                        int[] range = (int[])alParaRanges[i];
                        mSqlCommand.Parameters.Clear();
                        for (int p = range[0]; p < range[1]; p++)
                        {
                            mSqlCommand.Parameters.Add(paras[p]);
                        }
                        mSqlCommand.CommandText = alSqls[i].ToString();

                        //log sql statement
                        strCommand = mSqlCommand.CommandText;
                        // Substring(25) drops the 25 characters of UPDATE [AllUserData] SET, so
                        // the log entry shows the SET list and WHERE clause after the word Select.
                        strCommand = strCommand.Substring(25);
                        mLog.WriteEntry("Select " + strCommand);
                        //end log sql statement


                        mSqlCommand.ExecuteNonQuery();
                    }
                }
            }
            catch (Exception ex)
            {
                WriteErrorReport(ex.ToString());
                mLog.WriteEntry("Exception:" + ex.Message, EventLogEntryType.Error);
                mLog.WriteEntry("Exception:" + ex.StackTrace, EventLogEntryType.Error);
                
            }
            finally
            {
                // Closing a reader that is already closed has no effect. The command and the
                // connection opened by GetDBConnection are then released.
                if (this.mDataReader != null)
                {
                    this.mDataReader.Close();
                    this.mDataReader.Dispose();
                }
                if (this.mSqlCommand != null)
                {
                    this.mSqlCommand.Dispose();
                }
                if (mSqlConnection != null)
                {
                    this.mSqlConnection.Close();
                    this.mSqlConnection.Dispose();
                }
            }
        }
        #endregion

        #region private void SqlDatabase
        private void SelectWebApplicationCount()
        {
            //if mLookInUrlType ==0
            //want to select all item in whole webapplication
            string Selcmd = string.Empty;
            try
            {
                // Queries each site collection on its own connection by tp_SiteId and adds the
                // counts into mRecordCount. Each site is disposed in finally.
                foreach (SPSite site in mWebApp.Sites)
                {
                    this.mSite = site;
                    GetDBConnection();
                    try
                    {
                        this.mSqlCommand.Parameters.Clear();
                        // Counted rows have tp_DeleteTransactionId equal to the empty binary 0x
                        // and a content type other than Article Page. This is the same filter the
                        // select uses, so the total matches the rows later read.
                        Selcmd = "SELECT COUNT(tp_ID) FROM [AllUserData] WHERE tp_SiteId = @tp_SiteId AND tp_DeleteTransactionId=0x AND tp_ContentType<>'Article Page'";
                        this.mSqlCommand.Parameters.AddWithValue("@tp_SiteId", site.ID);
                        this.mSqlCommand.CommandText = Selcmd;
                        mRecordCount += (int)mSqlCommand.ExecuteScalar();
                    }
                    finally
                    {
                        site.Dispose();
                    }
                }
                // The share is set once for the whole web application.
                GetProgressLength();
            }
            catch (Exception ex)
            {
                WriteErrorReport(ex.ToString() );
                mLog.WriteEntry("Exception:" + ex.Message, EventLogEntryType.Warning);
                mLog.WriteEntry("Exception:" + ex.StackTrace);
            }

        }


        private void SelectSiteCount()
        {
            //if mLookInUrlType ==1
            //want to select all item in whole site
            string Selcmd = string.Empty;
            try
            {
                this.mSqlCommand.Parameters.Clear();
                Selcmd = "SELECT COUNT(tp_ID) FROM [AllUserData] WHERE tp_SiteId = @tp_SiteId AND tp_DeleteTransactionId=0x AND tp_ContentType<>'Article Page'";
                this.mSqlCommand.Parameters.AddWithValue("@tp_SiteId", mSite.ID);
                this.mSqlCommand.CommandText = Selcmd;
                // Assigns rather than adds, so the site's total replaces any earlier value.
                mRecordCount = (int)mSqlCommand.ExecuteScalar();

                GetProgressLength();
            }
            catch (Exception ex)
            {
                WriteErrorReport(ex.ToString() );
                mLog.WriteEntry("Exception:" + ex.Message, EventLogEntryType.Warning);
                mLog.WriteEntry("Exception:" + ex.StackTrace);
            }

        }
        private void SelectListCount(SPList list)
        {
            //if mLookInUrlType ==2
            //mLookInUrlType ==3
            //want to select all item in subsite
            //want to select all item in list
            string Selcmd = string.Empty;
            try
            {
                // In subsite scope the list argument is ignored and the rows of every list in mWeb
                // are added up. Otherwise only that list is counted, and its count is assigned.
                if (mLookInUrlType == 2)
                {
                    foreach (SPList inList in mWeb.Lists)
                    {
                        this.mSqlCommand.Parameters.Clear();
                        Selcmd = "SELECT COUNT(tp_ID) FROM [AllUserData] WHERE tp_SiteId = @tp_SiteId AND tp_ListId=@tp_ListId AND tp_DeleteTransactionId=0x AND tp_ContentType<>'Article Page'";
                        this.mSqlCommand.Parameters.AddWithValue("@tp_SiteId", mSite.ID);
                        this.mSqlCommand.Parameters.AddWithValue("@tp_ListId", inList.ID);
                        this.mSqlCommand.CommandText = Selcmd;
                        mRecordCount += (int)mSqlCommand.ExecuteScalar();
                    }
                }
                else
                {
                    this.mSqlCommand.Parameters.Clear();
                    Selcmd = "SELECT COUNT(tp_ID) FROM [AllUserData] WHERE tp_SiteId = @tp_SiteId AND tp_ListId=@tp_ListId AND tp_DeleteTransactionId=0x AND tp_ContentType<>'Article Page'";
                    this.mSqlCommand.Parameters.AddWithValue("@tp_SiteId", mSite.ID);
                    this.mSqlCommand.Parameters.AddWithValue("@tp_ListId", list.ID);
                    this.mSqlCommand.CommandText = Selcmd;
                    mRecordCount = (int)mSqlCommand.ExecuteScalar();
                    mLog.WriteEntry("list count:" + mRecordCount);

                }

                GetProgressLength();
            }
            catch (Exception ex)
            {
                WriteErrorReport(ex.ToString() );
                mLog.WriteEntry("Exception:" + ex.Message, EventLogEntryType.Warning);
                mLog.WriteEntry("Exception:" + ex.StackTrace);
            }

        }

        private void SelectSite()
        {
            string Selcmd = string.Empty;
            try
            {
                this.mSqlCommand.Parameters.Clear();
                // Selects the four key columns and the 96 text columns from BuildQueryString. The
                // reader stays open on mSqlCommand, and @tp_SiteId stays in the collection ahead
                // of the parameters ReplaceContent adds.
                Selcmd = "SELECT tp_ID, tp_ListId, tp_DirName, tp_LeafName, " + BuildQueryString() + " FROM [AllUserData] WHERE tp_SiteId = @tp_SiteId AND tp_DeleteTransactionId=0x AND tp_ContentType<>'Article Page'";
                this.mSqlCommand.Parameters.AddWithValue("@tp_SiteId", mSite.ID);
                this.mSqlCommand.CommandText = Selcmd;
                mDataReader = this.mSqlCommand.ExecuteReader();
            }
            catch (Exception ex)
            {
                WriteErrorReport(ex.ToString() );
                mLog.WriteEntry("Exception:" + ex.Message, EventLogEntryType.Warning);
                mLog.WriteEntry("Exception:" + ex.StackTrace);
            }

        }

        private void SelectList(SPList list)
        {
            string Selcmd = string.Empty;
            try
            {
                mLog.WriteEntry("SelectList:");
                this.mSqlCommand.Parameters.Clear();
                // Same as SelectSite with an extra tp_ListId filter, which leaves two parameters
                // ahead of those that ReplaceContent adds.
                Selcmd = "SELECT tp_ID, tp_ListId, tp_DirName, tp_LeafName, " + BuildQueryString() + " FROM [AllUserData] WHERE tp_SiteId = @tp_SiteId AND tp_ListId=@tp_ListId AND tp_DeleteTransactionId=0x AND tp_ContentType<>'Article Page'";
                mLog.WriteEntry("SelectList command:"+Selcmd);
                this.mSqlCommand.Parameters.AddWithValue("@tp_SiteId", mSite.ID);
                this.mSqlCommand.Parameters.AddWithValue("@tp_ListId", list.ID);
                this.mSqlCommand.CommandText = Selcmd;
                mDataReader = this.mSqlCommand.ExecuteReader();
                mLog.WriteEntry("Finish SelectList");


            }
            catch (Exception ex)
            {
                WriteErrorReport(ex.ToString() );
                mLog.WriteEntry("Exception in SelectList:" + ex.Message, EventLogEntryType.Warning);
                mLog.WriteEntry("Exception in SelectList:" + ex.StackTrace);
            }

        }

        private string BuildFieldParameter(string field)
        {
            StringBuilder sbFieldValue = new StringBuilder(256);
            try
            {
                // Builds @field_n from the current mItemCount, so nvarchar3 for the fourth updated
                // item becomes @nvarchar3_3.
                sbFieldValue.Append("@");
                sbFieldValue.Append(field);
                sbFieldValue.Append("_");
                sbFieldValue.Append(this.mItemCount);
                return sbFieldValue.ToString();
                
            }
            catch
            {
                mLog.WriteEntry("BuildFieldParameter error.Name:" + field, EventLogEntryType.Error);
                return null;
            }
        }

        private string BuildQueryString()
        {
            int i = 0;
            StringBuilder sbQueryString = new StringBuilder(256);
            try
            {
                mLog.WriteEntry("Build query string");
                // Produces nvarchar1,...,nvarchar64,ntext1,...,ntext32 with no trailing comma,
                // matching the 96 columns that ReplaceContent walks.
                for (i = 1; i <= SQL_NVARCHAR_NUM; i++)
                {
                    sbQueryString.Append("nvarchar" + i);
                    sbQueryString.Append(",");
                }
                for (i = 1; i <= SQL_NTEXT_NUM; i++)
                {
                    sbQueryString.Append("ntext" + i);
                    if (i != SQL_NTEXT_NUM)
                    {
                        sbQueryString.Append(",");
                    }
                }
                return sbQueryString.ToString();
            }
            catch (Exception ex)
            {
                WriteErrorReport(ex.ToString() );
                mLog.WriteEntry("Exception:" + ex.Message, EventLogEntryType.Warning);
                mLog.WriteEntry("Exception:" + ex.StackTrace);
                return null;
            }
        }

        private void GetDBConnection()
        {
            string ConnectionString = string.Empty;
            try
            {
                // Uses the content database connection string of the current mSite. A copy without
                // the Password key goes to the event log.
                ConnectionString = mSite.ContentDatabase.DatabaseConnectionString;
                SqlConnectionStringBuilder logConnectionString = new SqlConnectionStringBuilder(ConnectionString);
                logConnectionString.Remove("Password");
                mLog.WriteEntry("Connection string:" + logConnectionString.ConnectionString);
                // A new connection and command replace the fields on every call, so callers must
                // set mSite first.
                mSqlConnection = new SqlConnection(ConnectionString);
                mSqlConnection.Open();
                mSqlCommand = new SqlCommand();
                mSqlCommand.Connection = this.mSqlConnection;
            }
            catch (System.Exception ex)
            {
                WriteErrorReport(ex.ToString());
                mLog.WriteEntry("Exception:" + ex.Message, EventLogEntryType.Warning);
                mLog.WriteEntry("Exception:" + ex.StackTrace);
            }
        }
        #endregion

        #region private string BuildUrl()
        private string GetRelativeUrl(string url)
        {
            int index = 0;
            try
            {
                if (url.ToLower().StartsWith("http://") || url.ToLower().StartsWith("https://"))
                {
                    index = url.IndexOf("/", 8);
                    if (index > 0)
                    {
                        url = url.Substring(index);
                    }
                    else
                    {
                        url = "";

                    }
                }
            }
            catch (System.Exception ex)
            {
                WriteErrorReport(ex.ToString() );
                mLog.WriteEntry("Exception:" + ex.Message, EventLogEntryType.Warning);
                mLog.WriteEntry("Exception:" + ex.StackTrace);
            }
            return url;
        }
        #endregion

        #region Temp File Path
        private void ConfigTempFilePath()
        {
            string fileName = string.Empty;
            string fileErrorName = string.Empty;
            try
            {
                // Each report name carries a yyyyMMdd_HHmmss stamp right after Detail Report, so
                // runs in different seconds get separate files. A name that already exists is
                // overwritten by the new StreamWriter after the old writer is released.
                fileName = mTempFilePath + "Detail Report" + DateTime.Now.ToString("yyyyMMdd_HHmmss") + ".txt";
                if (File.Exists(fileName))
                {
                    if (mSWriter != null)
                    {
                        mSWriter.Dispose();
                    }
                    mSWriter = new StreamWriter(fileName);
                }
                else
                {
                    mSWriter = new StreamWriter(fileName);
                }

                fileErrorName = mTempFilePath + "Error Report" + DateTime.Now.ToString("yyyyMMdd_HHmmss") + ".txt";
                // The error file path is kept for IsErrorReportEmpty, which reopens the file for
                // reading.
                mErrorFilePath = fileErrorName;
                if (File.Exists(fileErrorName))
                {
                    if (mSWriterError != null)
                    {
                        mSWriterError.Dispose();
                    }
                    mSWriterError = new StreamWriter(fileErrorName);
                }
                else
                {
                    mSWriterError = new StreamWriter(fileErrorName);
                }
            }
            catch (System.Exception ex)
            {
                WriteErrorReport(ex.ToString() );
                mLog.WriteEntry("Exception:" + ex.Message, EventLogEntryType.Warning);
                mLog.WriteEntry("Exception:" + ex.StackTrace);
            }
        }
        #endregion

        #region Init
        private void Init()
        {
            try
            {
                // Counters are reset before the file type and kind count are recomputed. CheckType
                // must follow ReplaceFileType because it reads mReplaceFileType.
                this.mRecordCount = 0;
                this.mItemCount = 0;
                this.mReplaceCount = 0;
                this.mProgressCount = 0;
                this.mProgressLength = 0;
                this.mCheckType = 0;
                this.mCurrentItemID = 1;
                
                this.mReplaceFileType = ReplaceFileType();
                CheckType();

                // Each helper is built with the same delegates and flags. It gets the area pair
                // holder when For Area is checked and the normal one otherwise.
                if (this.mIsReplaceWebpartChecked)
                {
                    if (mForArea)
                    {
                        mReplaceWebpartUrl = new ReplaceWebpartUrl(percentProgressFiles, writeReport, writeErrorReport, mIsReplaceItemsChecked, mIsReplaceArticlePageChecked, mReplaceFileType, mReplaceUrlForArea, mCheckType, mIsTestRun);
                    }
                    else
                    {
                        mReplaceWebpartUrl = new ReplaceWebpartUrl(percentProgressFiles, writeReport, writeErrorReport, mIsReplaceItemsChecked, mIsReplaceArticlePageChecked, mReplaceFileType, mReplaceUrl, mCheckType, mIsTestRun);
                    }
                }

                if (this.mIsReplaceArticlePageChecked)
                {
                    if (mForArea)
                    {
                        mReplaceArticlePageUrl = new ReplaceArticlePageUrl(percentProgressFiles, writeReport, writeErrorReport, mIsReplaceItemsChecked, mIsReplaceWebpartChecked, mReplaceFileType, mReplaceUrlForArea, mCheckType, mIsTestRun);
                    }
                    else
                    {
                        mReplaceArticlePageUrl = new ReplaceArticlePageUrl(percentProgressFiles, writeReport, writeErrorReport, mIsReplaceItemsChecked, mIsReplaceWebpartChecked, mReplaceFileType, mReplaceUrl, mCheckType, mIsTestRun);
                    }
                }

                #region Files
                if (this.mReplaceFileType > -1)
                {
                    // The file helper is built only when Word or Excel was found in the registry.
                    if (this.mHasWord || this.mHasExcel)
                    {
                        if (mForArea)
                        {
                            mReplaceOfficeFiles = new ReplaceFilesUrl(percentProgressFiles, writeReport, writeErrorReport, mIsReplaceItemsChecked, mIsReplaceWebpartChecked, mIsReplaceArticlePageChecked, mReplaceFileType, mReplaceUrlForArea, mTempFilePath, mCheckType, mIsTestRun);
                        }
                        else
                        {
                            mReplaceOfficeFiles = new ReplaceFilesUrl(percentProgressFiles, writeReport, writeErrorReport, mIsReplaceItemsChecked, mIsReplaceWebpartChecked, mIsReplaceArticlePageChecked, mReplaceFileType, mReplaceUrl, mTempFilePath, mCheckType, mIsTestRun);
                        }
                    }
                    
                }
                #endregion
            }
            catch (System.Exception ex)
            {
                WriteErrorReport(ex.ToString() );
                mLog.WriteEntry("Exception:" + ex.Message, EventLogEntryType.Warning);
                mLog.WriteEntry("Exception:" + ex.StackTrace);
            }
        }

        private void CheckType()
        {

            // Adds one per chosen kind, so items plus web parts gives 2. Init resets the value to
            // 0 first.
            if (this.mIsReplaceItemsChecked)
            {
                mCheckType++;
            }
            if (this.mIsReplaceWebpartChecked)
            {
                mCheckType++;
            }
            if (this.mIsReplaceArticlePageChecked)
            {
                mCheckType++;
            }
            if (this.mReplaceFileType > -1)
            {
                mCheckType++;
            }

        }

        #endregion

        #region ShowResult

        private void ShowResult()
        {
            try
            {
                // Clears the status text, then writes one Total/Changed/Failed line for each kind
                // that is checked at this moment.
                if (this.lblMessage.Text != null)
                {
                    this.lblMessage.Text = null;

                }
                WriteReport("\r\n");
                if (this.rlListItem.Checked)
                {
                    WriteReport("Total:" + mRecordCount + " Changed:" + this.mReplaceCount + " Failed:" + mFailedCount + "(Item)");
                }
                if (wbWebpart.Checked)
                {
                    // Each line reads the counters of the helper that Init built for the same
                    // checked box.
                    WriteReport("Total:" + mReplaceWebpartUrl.WebpartPageCount() + " Changed:" + mReplaceWebpartUrl.ChangedPageCount() + " Failed:" + mReplaceWebpartUrl.FailedWebpartPageCount() + "(WebpartPage)");
                }
                if (articlepage.Checked)
                {
                    WriteReport("Total:" + this.mReplaceArticlePageUrl.APPageCount() + " Changed:" + mReplaceArticlePageUrl.ChangedItemCount() + " Failed:" + mReplaceArticlePageUrl.FailedItemCount() + "(ArticlePage)");
                }
                if (this.fbFiles.Checked)
                {
                    WriteReport("Total:" + this.mReplaceOfficeFiles.FilesCount() + " Changed:" + this.mReplaceOfficeFiles.ChangedFileCount() + " Failed:" + mReplaceOfficeFiles.FailedFilesCount() + "(File)");
                }


                // The final message depends on whether anything reached the error report during
                // the run.
                if (IsErrorReportEmpty())
                {
                    this.lblMessage.Text = "Completed";
                }
                else
                {
                    this.lblMessage.Text = "Completed with error";
                }
            }
            catch (System.Exception ex)
            {
                WriteErrorReport(ex.ToString() );
                mLog.WriteEntry("Exception:" + ex.Message, EventLogEntryType.Warning);
                mLog.WriteEntry("Exception:" + ex.StackTrace);
            }
        }
        #endregion

        #region Progress Bar
        private int ReplaceFileType()
        {
            try
            {
                // Document must be checked for any file type. The Word and Excel boxes are then
                // combined into one code.
                if (this.fbFiles.Checked)
                {
                    if (wbWord.Checked && wbExcel.Checked)
                    {
                        return 0;//Replace Word+Excel
                    }
                    else if (wbWord.Checked)
                    {
                        return 1;//Replace Word
                    }
                    else if (wbExcel.Checked)
                    {
                        return 2;//Replace Excel
                    }
                    else
                    {
                        return -1;//Replace nothing
                    }
                }
                else
                {
                    return -1;//Replace nothing
                }
            }
            #region CatchException
            catch (System.Exception ex)
            {
                WriteErrorReport(ex.ToString() );
                mLog.WriteEntry("Exception:" + ex.Message, EventLogEntryType.Warning);
                mLog.WriteEntry("Exception:" + ex.StackTrace);
                return -1;//Replace nothing
            }
            #endregion
        }

        private void GetProgressLength()
        {
            // Each kind gets an equal part of the bar, and the item part is spread over
            // mRecordCount rows. With 2 kinds and 200 rows, each row is worth 0.5 / 200 * 100 =
            // 0.25 percent.
            if (mCheckType == 1)
            {
                mProgressLength = (1.0 / mRecordCount) * 100;
            }
            else if (mCheckType == 2)
            {
                mProgressLength = (0.5 / mRecordCount) * 100.0;
            }
            else if (mCheckType == 3)
            {
                mProgressLength = (1.0 / 3.0 / mRecordCount) * 100.0;
            }
            else if (mCheckType == 4)
            {
                mProgressLength = (0.25 / mRecordCount) * 100.0;
            }

        }

        private void ItemPercentProgress(string status)
        {
            int mPercentCount = 0;
            // An empty status reports the item kind's fixed part at once: 100, 50, 33 or 20 for 1
            // to 4 kinds. Otherwise the percent is rows read times the share, rounded half up, so
            // 101 rows at 0.25 gives floor(25.25 + 0.5) = 25.
            if (string.IsNullOrEmpty(status))
            {
                if (mCheckType == 1)
                {
                    mPercentCount = 100;
                }
                else if (mCheckType == 2)
                {
                    mPercentCount = 50;
                }
                else if (mCheckType == 3)
                {
                    mPercentCount = 33;
                }
                else if (mCheckType == 4)
                {
                    mPercentCount = 20;
                }
            }
            else
            {
                mPercentCount = (int)Math.Floor((mProgressCount * mProgressLength) + 0.5);
            }
            this.bw.ReportProgress(mPercentCount, status);
        }

        private void PercentProgress(int percentProgress, string status)
        {
            // Lets the helpers report through this form's worker, which ProgressChanged turns into
            // bar and message updates.
            this.bw.ReportProgress(percentProgress, status);
        }

        private void WriteReport(string report)
        {
            // Requires ConfigTempFilePath to have opened the detail writer.
            mSWriter.WriteLine(report);
        }

        private void WriteErrorReport(string errorReport)
        {
            // Each error is followed by a separator line.
            mSWriterError.WriteLine(errorReport);
            mSWriterError.WriteLine("----------------------------------------------\r\n");
        }

        private bool IsErrorReportEmpty()
        {
            StreamReader errorReport = null;
            try
            {
                // The writer is flushed and closed first so that all text is on disk and the file
                // can be opened for reading. Setting it to null makes later cleanup skip it.
                if (mSWriterError != null)
                {
                    mSWriterError.Flush();
                    mSWriterError.Dispose();
                    mSWriterError = null;
                }
                errorReport = new StreamReader(mErrorFilePath);
                if (string.IsNullOrEmpty(errorReport.ReadToEnd()))
                {
                    return true;
                }
                else
                {
                    return false;
                }
            }
            catch (System.Exception ex)
            {
                WriteErrorReport(ex.ToString());
                mLog.WriteEntry("Exception:" + ex.Message, EventLogEntryType.Warning);
                mLog.WriteEntry("Exception:" + ex.StackTrace);
                // Any failure while checking counts as not empty, so the run shows Completed with
                // error.
                return false;
            }
            finally
            {
                if (errorReport != null)
                {
                    errorReport.Dispose();
                }
            }
        }

        private string ProcessShowName(string showName)
        {
            try
            {
                // Names longer than 78 characters keep only their last 75 after ..., so the status
                // text stays 78 characters long. A 100-character name shows characters 26 to 100.
                if (showName.Length > 78)
                {
                    showName = "..." + showName.Substring(showName.Length - 75);
                }
                return showName;
            }
            catch (System.Exception ex)
            {
                WriteErrorReport(ex.ToString() );
                mLog.WriteEntry("Exception:" + ex.Message, EventLogEntryType.Warning);
                mLog.WriteEntry("Exception:" + ex.StackTrace);
                return showName;
            }
        }
        #endregion
    }
}

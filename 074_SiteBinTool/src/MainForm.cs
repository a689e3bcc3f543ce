/*
 * Shows a SharePoint farm as a checkbox tree and runs three actions on the checked nodes: recover
 * properties, remove event handlers, and remove sites. The tree has four levels: farm, web
 * applications, site collections and webs. The constructor builds the controls and preloads the
 * farm, its web applications and their site collections. Clicking a node loads the next level only
 * when that node has no children yet, and checking a node checks everything below it. Each action
 * button starts a worker thread that walks the tree and calls SiteManager, while the UI thread
 * keeps pumping messages. The status label doubles as the busy flag, and mParentNodeList records
 * which nodes to refresh after a removal.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Text;
using System.Threading;
using System.Windows.Forms;
using System.Resources;

using Microsoft.SharePoint;

namespace SiteBinTool
{
    public class MainForm : Form
    {
        /// <summary>
        /// Supplies the names shown at each tree level: the farm, its web applications, their site
        /// collections and the webs inside a collection.
        /// </summary>
        private SiteBrowser mSiteBrowser = new SiteBrowser();
        /// <summary>
        /// Performs the actual recover, handler-removal and removal work on the site collection
        /// names and web lists gathered from the checked nodes.
        /// </summary>
        private SiteManager mSiteManager = new SiteManager();
        /// <summary>
        /// Nodes whose children must be reloaded after a removal: web application nodes and site
        /// collection nodes. The list is cleared at the start of each Remove click and filled
        /// without duplicates.
        /// </summary>
        private List<TreeNode> mParentNodeList = new List<TreeNode>();
        /// <summary>
        /// Shared resource lookup; every button caption, status text and message box string comes
        /// from it by key.
        /// </summary>
        private ResourceManager manager = Program.manager;
        /// <summary>
        /// The status texts are loaded by InitializeString. Apart from being displayed,
        /// STATUS_PROCESSING and STATUS_LOADING are compared against the label text to decide
        /// whether the form is busy.
        /// </summary>
        private string STATUS_STARTED = string.Empty;
        string STATUS_CLEARED = string.Empty;
        string STATUS_LOADING = string.Empty;
        string STATUS_PROCESSING = string.Empty;
        string STATUS_COMPLETE = string.Empty;
        string mStatusLabelText = string.Empty;
        /// <summary>
        /// mFarmName, mWebAppName and mSiteName are the current lookup context. ShowSiteCollections
        /// and ShowAllWebs find their parent node by these names, so the fields must name the
        /// ancestors of the node being loaded.
        /// </summary>
        string mFarmName;
        string mWebAppName;
        string mSiteName;
        /// <summary>
        /// Set whenever a scan finds a checked site or web node. CheckNodeStatus reads and clears
        /// it, and the Remove click resets it when it finishes.
        /// </summary>
        bool hasNodeChecked;
        string RemoveSiteInfoStr = string.Empty;

        /// <summary>
        /// The single background worker for the current action. A new one replaces the field on
        /// each action click.
        /// </summary>
        private Thread mWorkThread;
        public static bool fixRemoveSite;
        /// <summary>
        /// Set by RemoveSite when SiteManager reports a successful removal. It tells the Remove
        /// click whether the tree must be refreshed, and is cleared after the refresh.
        /// </summary>
        public static bool hasNodeRemoved;

        protected override void Dispose(bool disposing)
        {
            // 由於會執行背景程序, 當使用者關閉程序時, 要中斷執行緒.
            if (mWorkThread != null)
            {
                // Ends any worker that is still running when the form closes, so a long removal
                // does not outlive the window.
                mWorkThread.Abort();
            }

            // 正常關閉程序.
            if (disposing && (components != null))
            {
                components.Dispose();
            }

            base.Dispose(disposing);
        }

        #region Windows 窗體設計工具產生的程式碼

        /// <summary>
        /// 此為開啟 Form 時, 所呼叫的第一支程式.
        /// 會去執行視窗的初始化與相關的起始設定.
        /// </summary>
        public MainForm()
        {
            // The status strings are loaded before the controls exist. InitializeComponent must
            // run before ShowFarmNode, which needs mSiteTreeView to be created.
            InitializeString();
            InitializeComponent();
            // Fills the tree two levels deep at start-up; deeper levels load on click.
            ShowFarmNode();

            // 設定程式狀態.
            mStatusLbl.Text = STATUS_STARTED;
        }

        // 必要項 - 由 Windows 窗體設計工具使用.
        private System.ComponentModel.IContainer components;

        private Button mClearBtn;
        private Button mRecoverPropertyBtn;
        private Button mRemoveHandlerBtn;
        private Button mRemoveBtn;
        private TreeView mSiteTreeView;
        private GroupBox groupBox1;
        private Label mStatusLbl;

        /// <summary>
        /// 這個為初始化Form內容欄位的內容
        /// </summary>
        private void InitializeComponent()
        {
            this.mClearBtn = new System.Windows.Forms.Button();
            this.mRecoverPropertyBtn = new System.Windows.Forms.Button();
            this.mRemoveHandlerBtn = new System.Windows.Forms.Button();
            this.mRemoveBtn = new System.Windows.Forms.Button();
            this.mSiteTreeView = new System.Windows.Forms.TreeView();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.mStatusLbl = new System.Windows.Forms.Label();
            this.groupBox1.SuspendLayout();
            this.SuspendLayout();
            // 
            // mClearBtn
            // 
            this.mClearBtn.Location = new System.Drawing.Point(7, 395);
            this.mClearBtn.Name = "mClearBtn";
            this.mClearBtn.Size = new System.Drawing.Size(98, 23);
            this.mClearBtn.TabIndex = 1;
            this.mClearBtn.Text = manager.GetString("Clear");
            this.mClearBtn.UseVisualStyleBackColor = true;
            this.mClearBtn.Click += new System.EventHandler(this.mClearBtn_Click);
            // 
            // mRecoverPropertyBtn
            // 
            this.mRecoverPropertyBtn.Location = new System.Drawing.Point(133, 396);
            this.mRecoverPropertyBtn.Name = "mRecoverPropertyBtn";
            this.mRecoverPropertyBtn.Size = new System.Drawing.Size(98, 23);
            this.mRecoverPropertyBtn.TabIndex = 2;
            this.mRecoverPropertyBtn.Text = manager.GetString("RecoverProperty");
            this.mRecoverPropertyBtn.UseVisualStyleBackColor = true;
            this.mRecoverPropertyBtn.Click += new System.EventHandler(this.mRecoverPropertyBtn_Click);
            // 
            // mRemoveHandlerBtn
            // 
            this.mRemoveHandlerBtn.Location = new System.Drawing.Point(259, 396);
            this.mRemoveHandlerBtn.Name = "mRemoveHandlerBtn";
            this.mRemoveHandlerBtn.Size = new System.Drawing.Size(98, 23);
            this.mRemoveHandlerBtn.TabIndex = 3;
            this.mRemoveHandlerBtn.Text = manager.GetString("RemoveHandler");
            this.mRemoveHandlerBtn.UseVisualStyleBackColor = true;
            this.mRemoveHandlerBtn.Click += new System.EventHandler(this.mRemoveHandlerBtn_Click);
            // 
            // mRemoveBtn
            // 
            this.mRemoveBtn.Location = new System.Drawing.Point(385, 396);
            this.mRemoveBtn.Name = "mRemoveBtn";
            this.mRemoveBtn.Size = new System.Drawing.Size(98, 23);
            this.mRemoveBtn.TabIndex = 4;
            this.mRemoveBtn.Text = manager.GetString("Remove");
            this.mRemoveBtn.UseVisualStyleBackColor = true;
            this.mRemoveBtn.Click += new System.EventHandler(this.mRemoveBtn_Click);
            // 
            // mSiteTreeView
            // 
            this.mSiteTreeView.CheckBoxes = true;
            this.mSiteTreeView.Location = new System.Drawing.Point(6, 16);
            this.mSiteTreeView.Name = "mSiteTreeView";
            this.mSiteTreeView.Size = new System.Drawing.Size(478, 348);
            this.mSiteTreeView.TabIndex = 0;
            this.mSiteTreeView.NodeMouseDoubleClick += new System.Windows.Forms.TreeNodeMouseClickEventHandler(this.mSiteTreeView_NodeMouseDoubleClick);
            this.mSiteTreeView.AfterCheck += new System.Windows.Forms.TreeViewEventHandler(this.mSiteTreeView_AfterCheck);
            this.mSiteTreeView.NodeMouseClick += new System.Windows.Forms.TreeNodeMouseClickEventHandler(this.mSiteTreeView_NodeMouseClick);
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.mStatusLbl);
            this.groupBox1.Controls.Add(this.mSiteTreeView);
            this.groupBox1.Location = new System.Drawing.Point(1, -2);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(490, 392);
            this.groupBox1.TabIndex = 0;
            this.groupBox1.TabStop = false;
            //
            // mStatusLbl
            // 
            this.mStatusLbl.BackColor = System.Drawing.SystemColors.ActiveCaptionText;
            this.mStatusLbl.Location = new System.Drawing.Point(6, 367);
            this.mStatusLbl.Name = "mStatusLbl";
            this.mStatusLbl.RightToLeft = System.Windows.Forms.RightToLeft.No;
            this.mStatusLbl.Size = new System.Drawing.Size(478, 19);
            this.mStatusLbl.TabIndex = 1;
            this.mStatusLbl.Text = manager.GetString("Status"); ;
            // 
            // SiteBinTool
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(494, 425);
            this.Controls.Add(this.mRemoveBtn);
            this.Controls.Add(this.mRemoveHandlerBtn);
            this.Controls.Add(this.mRecoverPropertyBtn);
            this.Controls.Add(this.mClearBtn);
            this.Controls.Add(this.groupBox1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.MaximizeBox = false;
            this.Name = "MainForm";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = manager.GetString("SiteBinTool"); ;
            this.Load += new System.EventHandler(this.MainForm_Load);
            this.groupBox1.ResumeLayout(false);
            this.ResumeLayout(false);
        }

        /// <summary>
        /// 這個函式為初始化常數欄位的內容
        /// </summary>
        public void InitializeString()
        {
            // Each status text is fetched by resource key. A missing key leaves that status null.
            STATUS_STARTED = manager.GetString("StatusStarted");
            STATUS_CLEARED = manager.GetString("StatusCleared");
            STATUS_LOADING = manager.GetString("StatusLoading");
            STATUS_PROCESSING = manager.GetString("StatusProcessing");
            STATUS_COMPLETE = manager.GetString("StatusCompleted");
        }


        #endregion

        #region 用來載入Farm到SiteTree [程式碼欄位 : Level - Farm]

        /// <summary>
        /// 取得Farm結點資訊並顯示
        /// </summary>
        private void ShowFarmNode()
        {
            // Any failure while reading the farm is swallowed. In that case the tree stays empty
            // or partly filled and no error is shown.
            try
            {
                // 清除選單
                mSiteTreeView.Nodes.Clear();
                // Clearing the tree first makes this method serve as a full reset; the Clear
                // button calls it for that reason.
                string farmName = mSiteBrowser.GetFarmNode();

                // 紀錄目前農場的名稱
                mFarmName = farmName;

                // 建立一個Farm的結點
                TreeNode node = new TreeNode();
                // Every node stores its display name both as Name, which is the key later used by
                // the Nodes[...] lookups, and as Text. Tag holds the NodeType that LoadSubTreeView
                // switches on.
                node.Name = farmName;
                node.Text = farmName;
                node.Tag = NodeType.Farm;
                // 將Farm的節點掛載到SiteTree的Node[農場]
                mSiteTreeView.Nodes.Add(node);

                // 在一樹狀下讀取farm底下的WebApp到Site的所有資訊
                IntialLoadToSiteLevel(node.Name);
            }
            catch { }
        }

        /// <summary>
        /// 在一階層下展開WebApp到Site
        /// </summary>
        /// <param name="farmName">農場名稱</param>
        private void IntialLoadToSiteLevel(string farmName)
        {
            // 儲存WebApp的結點
            List<string> webApps = new List<string>();
            try
            {
                // 建立一個WebApp結點
                foreach (string webApp in mSiteBrowser.GetWebApplication(farmName))
                {
                    // 建立一個WebApp結點
                    TreeNode webAppNode = new TreeNode();
                    webAppNode.Name = webApp;
                    webAppNode.Text = webApp;
                    webAppNode.Tag = NodeType.WebApp;
                    // Web application nodes are found under the farm by key. If two nodes share a
                    // Name, Nodes[key] returns the first match.
                    mSiteTreeView.Nodes[farmName].Nodes.Add(webAppNode);
                    webApps.Add(webApp);
                }
                // 建立Site結點
                if (webApps.Count > 0)
                {
                    // Runs as a second pass, after every web application node exists, so each site
                    // collection can be attached by looking up its parent's key.
                    for (int i = 0; i < webApps.Count; i++)
                    {
                        // 獲得Farm-WepApp 旗下的所有SiteCollection
                        foreach (string siteCollection in mSiteBrowser.GetSiteCollections(webApps[i]))
                        {
                            // 建立一個Site的結點
                            TreeNode siteNode = new TreeNode();
                            siteNode.Name = siteCollection;
                            siteNode.Text = siteCollection;
                            siteNode.Tag = NodeType.Site;
                            // 將Site的結點掛載到WebApp的結點下
                            mSiteTreeView.Nodes[farmName].Nodes[webApps[i]].Nodes.Add(siteNode);
                        }
                    }

                }
            }
            catch { }
        }

        /// <summary>
        /// 用來展開Farm節點底下的WebAPP名稱
        /// </summary>
        /// <param name="farmName">農場名稱</param>
        private void ShowWebApps(string farmName)
        {
            // 用來展開Farm節點底下的WebAPP名稱
            try
            {
                // Clearing before reloading means a farm node with no children gets a fresh web
                // application list. The sites under those web applications load later, on click.
                mSiteTreeView.Nodes[farmName].Nodes.Clear();
                foreach (string webApp in mSiteBrowser.GetWebApplication(farmName))
                {
                    // 建立一個WebApp結點
                    TreeNode webAppNode = new TreeNode();
                    webAppNode.Name = webApp;
                    webAppNode.Text = webApp;
                    webAppNode.Tag = NodeType.WebApp;
                    mSiteTreeView.Nodes[farmName].Nodes.Add(webAppNode);
                }
            }
            catch { }
        }

        #endregion

        #region 用來載入WebApp到SiteTree [程式碼欄位 : Level - WebApp]

        /// <summary>
        /// 展開在WepApp節點底下的SiteCollection名稱
        /// </summary>
        /// <param name="webAppName">WepApp名稱</param>
        private void ShowSiteCollections(string webAppName)
        {
            // 用來展開在WepApp節點底下的SiteCollection名稱
            try
            {
                // 紀錄目前WebApp的名稱
                mWebAppName = webAppName;

                // Depends on mFarmName having been set, by ShowFarmNode or LoadSubTreeView, before
                // this call.
                mSiteTreeView.Nodes[mFarmName].Nodes[webAppName].Nodes.Clear();
                foreach (string siteCollection in mSiteBrowser.GetSiteCollections(webAppName))
                {
                    // 建立一個Site的結點
                    TreeNode siteNode = new TreeNode();
                    siteNode.Name = siteCollection;
                    siteNode.Text = siteCollection;
                    siteNode.Tag = NodeType.Site;
                    // 將Site的結點掛載到WebApp的結點下
                    mSiteTreeView.Nodes[mFarmName].Nodes[webAppName].Nodes.Add(siteNode);
                }
            }
            catch { }
        }

        #endregion

        #region 載入SiteCollection到SiteTree [程式碼欄位 : Level - Site]

        /// <summary>
        /// 顯示在SiteCollection節點底下的所有site名稱
        /// </summary>
        private void ShowAllWebs(string siteName)
        {
            // 用來顯示在SiteCollection節點底下的所有site名稱
            try
            {
                // 紀錄目前SiteCollection的名稱
                mSiteName = siteName;

                mSiteTreeView.Nodes[mFarmName].Nodes[mWebAppName].Nodes[siteName].Nodes.Clear();

                // A synthetic "." node stands for the collection's root web. It is listed ahead of
                // the subwebs so the root can be checked on its own; the action methods pass "."
                // through as the web name.
                TreeNode rootNode = new TreeNode();
                rootNode.Name = ".";
                rootNode.Text = ".";
                rootNode.Tag = NodeType.Web;
                mSiteTreeView.Nodes[mFarmName].Nodes[mWebAppName].Nodes[siteName].Nodes.Add(rootNode);

                // The subwebs are looked up under the current web application and site collection.
                // That is why LoadSubTreeView sets mWebAppName and mFarmName from the node's
                // ancestors before calling this method.
                foreach (string web in mSiteBrowser.GetAllWebs(mWebAppName, siteName))
                {
                    // 建立一個webNode结点
                    TreeNode webNode = new TreeNode();
                    webNode.Name = web;
                    webNode.Text = web;
                    webNode.Tag = NodeType.Web;
                    mSiteTreeView.Nodes[mFarmName].Nodes[mWebAppName].Nodes[siteName].Nodes.Add(webNode);
                }
            }
            catch { }
        }

        #endregion

        #region 滑鼠單擊事件(mSiteTreeView_NodeMouseClick)

        /// <summary>
        /// 處理SiteTree內下的層級物件
        /// </summary>
        private void mSiteTreeView_NodeMouseClick(object sender, TreeNodeMouseClickEventArgs e)
        {
            // BeginInvoke queues LoadSubTreeView on the UI message loop, so it runs after the
            // click handling has finished rather than inside it.
            try
            {
                // 載入到SiteTree下方的Node結點
                this.BeginInvoke(new LoadSubTreeViewDelegate(LoadSubTreeView), e.Node);
            }
            catch { }
        }

        #endregion

        #region 滑鼠雙擊事件(mSiteTreeView_NodeMouseDoubleClick)

        /// <summary>
        /// 這個函式為Farm,WebApp,SiteCollection,Site資訊放入Tree上
        /// </summary>
        private void mSiteTreeView_NodeMouseDoubleClick(object sender, TreeNodeMouseClickEventArgs e)
        {
            // Removing the node's children first makes LoadSubTreeView see a count of zero, so a
            // double click forces that level to reload from the farm.
            try
            {
                // 清除 SiteTree 上雙擊的內容
                e.Node.Nodes.Clear();
                // 載入到SiteTree下方的Node結點
                this.BeginInvoke(new LoadSubTreeViewDelegate(LoadSubTreeView), e.Node);
            }
            catch { }
        }
        #endregion

        #region 執行緒區塊

        /// <summary>
        /// LoadSubTreeViewDelegate is used with BeginInvoke for tree clicks. ReloadTreeViewDelegate
        /// is used with Invoke after a removal.
        /// </summary>
        public delegate void LoadSubTreeViewDelegate(TreeNode node);
        private delegate void RemoveSiteHandlerDelegate();
        private delegate void RecoverSitePropertyDelegate();
        private delegate void RemoveSiteDelegate();
        public delegate void ReloadTreeViewDelegate();

        /// <summary>
        /// 層級最深的Node會去判斷是否有子集合, 若沒有會去塞選目前指向的Node, 
        /// 若有則判斷實際Level, 並根據不同Level去展開底下層級
        /// </summary>
        /// <param name="node">目前指向的Node</param>
        private void LoadSubTreeView(TreeNode node)
        {
            // Refresh repaints the label right away, because the loading work below runs on the UI
            // thread and would otherwise block the repaint.
            mStatusLbl.Text = STATUS_LOADING;
            mStatusLbl.Refresh();
            // 如果指向的節點底下沒有子集合
            if (node.Nodes.Count == 0)
            {
                // The node's Text is used as the name passed to the loader. Web nodes have no case
                // below, so they only expand.
                string nodePath = node.Text;
                NodeType nodeType = (NodeType)node.Tag;
                switch (nodeType)
                {
                    case NodeType.Farm:
                        // 再呼叫一次把Farm底下的WebApp名稱展開
                        ShowWebApps(nodePath);
                        break;
                    case NodeType.WebApp:
                        // Before loading, the context fields are copied from the node's own
                        // ancestors. For example, a site node under web application W in farm F
                        // sets mWebAppName to W and mFarmName to F.
                        mFarmName = node.Parent.Name;
                        // 再呼叫一次把SiteCollection展開
                        ShowSiteCollections(nodePath);
                        break;
                    case NodeType.Site:
                        mWebAppName = node.Parent.Name;
                        mFarmName = node.Parent.Parent.Name;
                        // 再呼叫一次
                        ShowAllWebs(nodePath);
                        break;
                }
                // 展開結點
                node.Expand();
            }
            // 如果指向手動打勾存在的話, 底下的結點去做checked
            if (node.Checked)
            {
                // Children loaded just now did not exist when the node was checked, so the check
                // is pushed down to them here.
                CheckAllSubNodes(node);
            }
            // Returning the label to STATUS_COMPLETE is what lets CheckManagerWorkingStaus treat
            // the form as idle again.
            mStatusLbl.Text = STATUS_COMPLETE;
        }

        /// <summary>
        /// 用來刷新TreeView
        /// </summary>
        public void ReloadTreeView()
        {
            // Each recorded web application node reloads its site collection list. Each recorded
            // site node reloads its webs, using the current mFarmName and mWebAppName.
            foreach (TreeNode node in mParentNodeList)
            {
                if ((NodeType)node.Tag == NodeType.WebApp)
                {
                    ShowSiteCollections(node.Name);
                }
                else if ((NodeType)node.Tag == NodeType.Site)
                {
                    ShowAllWebs(node.Name);
                }
            }
        }
        #endregion

        #region chechbox完成勾選後動作 (mSiteTreeView_AfterCheck)

        /// <summary>
        /// 只要選擇的欄位有改變時就會被呼叫到
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void mSiteTreeView_AfterCheck(object sender, TreeViewEventArgs e)
        {
            // 只要選擇的欄位有改變時就會被呼叫到
            try
            {
                // 如果目前指向的結點被勾住的話
                if (e.Node.Checked)
                {
                    // 將目前指向底下的結點都勾住
                    CheckAllSubNodes(e.Node);
                }
                else
                {
                    // 將目前指向底下的結點都取消勾住
                    UncheckAllSubNodes(e.Node);
                }
            }
            catch { }
        }

        /// <summary>
        /// 遞回解決將整個Tree底下的Node都打勾
        /// </summary>
        /// <param name="node">目前指向的節點</param>
        private void CheckAllSubNodes(TreeNode node)
        {
            // Setting Checked from code raises AfterCheck for each child, which calls this method
            // again for that child. The explicit recursion below then visits the same subtree
            // again, so the result is the same whichever path reaches a node first.
            foreach (TreeNode child in node.Nodes)
            {
                // 將目前選擇節點的子結點都作check
                child.Checked = true;
                // 遞回判斷是否有其他子集合
                CheckAllSubNodes(child);
            }
        }

        /// <summary>
        /// 將被選取的ChildNode都會被取消勾選
        /// </summary>
        /// <param name="node">目前指向的節點</param>
        private void UncheckAllSubNodes(TreeNode node)
        {
            // Mirrors CheckAllSubNodes. Each assignment raises AfterCheck with Checked false,
            // which clears that child's subtree too.
            foreach (TreeNode child in node.Nodes)
            {
                // 將目前選擇節點的子結點都取消check
                child.Checked = false;
                // 遞回判斷是否有其他子集合
                UncheckAllSubNodes(child);
            }
        }

        #endregion

        #region 結果區塊按鈕功能群

        /// <summary>
        /// Clear Button單機事件
        /// </summary>
        private void mClearBtn_Click(object sender, EventArgs e)
        {
            try
            {
                // While a worker runs, DoEvents still lets buttons be clicked. The busy check
                // makes such clicks do nothing.
                if (CheckManagerWorkingStaus())
                {
                    return;
                }
                // 工具處理Clear按鈕置按下時間顯示狀態
                mStatusLbl.Text = STATUS_CLEARED;
                // Rebuilds the tree from the farm, which also drops all check marks and any deeper
                // levels that had been loaded.
                ShowFarmNode();
            }
            catch { }
        }

        /// <summary>
        /// Recover Property Button單擊事件
        /// </summary>
        private void mRecoverPropertyBtn_Click(object sender, EventArgs e)
        {
            try
            {
                if (CheckManagerWorkingStaus())
                {
                    return;
                }
                // 按鈕控制
                mClearBtn.Enabled = false;
                mRemoveHandlerBtn.Enabled = false;
                mRemoveBtn.Enabled = false;
                // 狀態顯示
                mStatusLabelText = mStatusLbl.Text;
                mStatusLbl.Text = STATUS_PROCESSING;

                // 呼叫執行緒執行, 最多等候1200秒
                mWorkThread = new Thread(new ThreadStart(RecoverSiteProperty));
                // The UI thread waits in the loop below, not in a plain Join. The worker reads
                // check states through Invoke, which needs this thread to keep processing
                // messages.
                mWorkThread.Start();
                // The wait is capped at 1200 seconds (20 minutes). Each pass blocks for at most
                // 100 ms, so the UI is serviced about ten times a second; after the cap the
                // buttons come back even if the worker is still running.
                DateTime waitEnd = DateTime.Now.AddSeconds(1200);
                while (mWorkThread.IsAlive && DateTime.Now < waitEnd)
                {
                    Application.DoEvents();
                    mWorkThread.Join(100);
                }
                // A false result means the worker found no checked site or web node, so the user
                // is asked to select one. CheckNodeStatus also clears the flag for the next
                // action.
                if (!CheckNodeStatus())
                {
                    MessageBox.Show(manager.GetString("Pleaseselectanodeonthetree"), manager.GetString("SiteBinTool"), MessageBoxButtons.OK);
                }
                mStatusLbl.Text = STATUS_COMPLETE;
                mClearBtn.Enabled = true;
                mRemoveHandlerBtn.Enabled = true;
                mRemoveBtn.Enabled = true;
            }
            catch { }
        }
        /// <summary>
        /// 用來回復 SiteCollectoin Property 
        /// </summary>
        private void RecoverSiteProperty()
        {
            // 用來回復 SiteCollectoin Property
            try
            {
                // Only nodes already loaded into the tree are visited. A site collection whose
                // webs were never expanded is seen only at site level.
                foreach (TreeNode webAppNode in mSiteTreeView.Nodes[mFarmName].Nodes)
                {
                    foreach (TreeNode siteNode in webAppNode.Nodes)
                    {
                        // A checked site collection with no loaded web children is recovered as a
                        // whole. Otherwise the checked web names are gathered and recovered one
                        // list per collection.
                        string siteCollection = siteNode.Name;
                        // 如果SiteCollection已經被打勾表示要回復Web,List根目錄到最底層
                        // 全部回復
                        if (IsNodeChecked(siteNode) && siteNode.Nodes.Count == 0)
                        {
                            hasNodeChecked = true;
                            mSiteManager.RemoveSiteCollectionProperty(siteCollection);
                            continue;
                        }
                        // 抓rootWeb打勾的Web
                        List<string> webs = new List<string>();
                        // Example: site node unchecked, with loaded children "." and "sub" where
                        // only "sub" is checked, gives the list ["sub"].
                        foreach (TreeNode webNode in siteNode.Nodes)
                        {
                            if (IsNodeChecked(webNode))
                            {
                                hasNodeChecked = true;
                                webs.Add(webNode.Name);
                            }
                        }
                        // 這個Web是rootWeb要做回復到最底層
                        // 回復 [rootWeb底層]
                        if (IsNodeChecked(siteNode))
                        {
                            // When the site node itself is checked, the root web "." is added
                            // after the checked subwebs.
                            hasNodeChecked = true;
                            webs.Add(".");
                        }
                        if (webs.Count > 0)
                        {
                            mSiteManager.RecoverSiteProperty(siteCollection, webs);
                        }
                    }
                }

                // The worker ends by aborting its own thread; the empty catch around it absorbs
                // the abort.
                mWorkThread.Abort();
            }
            catch { }
        }

        /// <summary>
        /// Remove Handler Button
        /// </summary>
        private void mRemoveHandlerBtn_Click(object sender, EventArgs e)
        {
            try
            {
                if (CheckManagerWorkingStaus())
                {
                    return;
                }
                // 按鈕控制
                mClearBtn.Enabled = false;
                mRecoverPropertyBtn.Enabled = false;
                mRemoveBtn.Enabled = false;
                // 狀態顯示
                mStatusLabelText = mStatusLbl.Text;
                mStatusLbl.Text = STATUS_PROCESSING;

                // 呼叫執行緒執行, 最多等候1200秒
                mWorkThread = new Thread(new ThreadStart(RemoveSiteHandler));
                mWorkThread.Start();
                DateTime waitEnd = DateTime.Now.AddSeconds(1200);
                while (mWorkThread.IsAlive && DateTime.Now < waitEnd)
                {
                    Application.DoEvents();
                    mWorkThread.Join(100);
                }
                if (!CheckNodeStatus())
                {
                    MessageBox.Show(manager.GetString("Pleaseselectanodeonthetree"), manager.GetString("SiteBinTool"), MessageBoxButtons.OK);
                }
                mStatusLbl.Text = STATUS_COMPLETE;
                mClearBtn.Enabled = true;
                mRecoverPropertyBtn.Enabled = true;
                mRemoveBtn.Enabled = true;
            }
            catch { }
        }
        /// <summary>
        /// 用來刪除SiteCollection Event Handler
        /// </summary>
        private void RemoveSiteHandler()
        {
            try
            {
                // Follows the same walk as RecoverSiteProperty, but calls the event handler
                // operations instead.
                foreach (TreeNode webAppNode in mSiteTreeView.Nodes[mFarmName].Nodes)
                {
                    foreach (TreeNode siteNode in webAppNode.Nodes)
                    {
                        string siteCollection = siteNode.Name;
                        // 如果SiteCollection已經被打勾表示要刪除Web,List根目錄到最底層
                        // 全部刪除Event Handler
                        if (IsNodeChecked(siteNode) && siteNode.Nodes.Count == 0)
                        {
                            // Reached only for a checked site collection whose webs were never
                            // loaded: the handlers of the whole collection are removed in one
                            // call.
                            hasNodeChecked = true;
                            mSiteManager.RemoveSiteCollectionEventHandler(siteCollection);
                            continue;
                        }
                        // 1. 若siteNode被勾選, 先加入rootWeb
                        // 2. 再抓取勾選到的Web
                        List<string> webs = new List<string>();
                        // 低層階層
                        if (IsNodeChecked(siteNode))
                        {
                            // Here the root web is put first in the list, ahead of the checked
                            // subwebs. Checking the site node alone does not set hasNodeChecked in
                            // this branch.
                            webs.Add(".");
                        }
                        // 抓rootWeb打勾的Web
                        foreach (TreeNode webNode in siteNode.Nodes)
                        {
                            if (IsNodeChecked(webNode))
                            {
                                hasNodeChecked = true;
                                webs.Add(webNode.Name);
                            }
                        }
                        // 刪除 [實際階層]
                        if (webs.Count > 0)
                        {
                            mSiteManager.RecoverSiteEventHandler(siteCollection, webs);
                        }
                    }
                }
                mWorkThread.Abort();
            }
            catch { }
        }

        /// <summary>
        /// Remove Button
        /// </summary>
        private void mRemoveBtn_Click(object sender, EventArgs e)
        {
            try
            {
                // The Remove flow first scans the tree on the UI thread (IsNotRemoveSite) to
                // collect the targets and their URLs. Only after the user confirms does it run
                // RemoveSite on the worker.
                if (CheckManagerWorkingStaus())
                {
                    return;
                }
                // 按鈕控制
                mClearBtn.Enabled = false;
                mRecoverPropertyBtn.Enabled = false;
                mRemoveHandlerBtn.Enabled = false;
                // 狀態顯示
                mStatusLabelText = mStatusLbl.Text;
                mStatusLbl.Text = STATUS_PROCESSING;
                // 清除parent Node queue
                mParentNodeList.Clear();
                // Despite its name, IsNotRemoveSite returns true when at least one site or web
                // node is checked. It also fills mParentNodeList and RemoveSiteInfoStr.
                if (IsNotRemoveSite())
                {
                    // 顯示資訊
                    DialogResult result = MessageBox.Show(manager.GetString("Areyousureyouwanttodeleteit"), manager.GetString("SiteBinTool"), MessageBoxButtons.YesNo);
                    if (result == DialogResult.Yes)
                    {
                        // fixRemoveSite stays true for the whole removal and is set back to false
                        // at the end of the click, whatever the outcome.
                        fixRemoveSite = true;
                        // 呼叫執行緒執行, 最多等候1200秒
                        mWorkThread = new Thread(new ThreadStart(RemoveSite));
                        mWorkThread.Start();
                        DateTime waitEnd = DateTime.Now.AddSeconds(1200);
                        while (mWorkThread.IsAlive && DateTime.Now < waitEnd)
                        {
                            Application.DoEvents();
                            mWorkThread.Join(100);
                        }
                        // Invoke called from the UI thread runs ReloadTreeView directly. Only the
                        // parents recorded during the scan are reloaded, so removed nodes
                        // disappear from the tree.
                        if (hasNodeRemoved)
                        {
                            // 刷新Treeview上資訊, 避免update message update 不完全而拋出錯誤
                            mSiteTreeView.Invoke(new ReloadTreeViewDelegate(ReloadTreeView));
                            hasNodeRemoved = false;
                        }
                    }
                }
                else
                {
                    MessageBox.Show(manager.GetString("Pleaseselectanodeonthetree"), manager.GetString("SiteBinTool"), MessageBoxButtons.OK);
                }
                mStatusLbl.Text = STATUS_COMPLETE;
                mClearBtn.Enabled = true;
                mRecoverPropertyBtn.Enabled = true;
                mRemoveHandlerBtn.Enabled = true;
                fixRemoveSite = false;
                RemoveSiteInfoStr = string.Empty;
                // These resets run on every path through the click, including Cancel and nothing
                // selected, so the next action starts with empty state.
                hasNodeChecked = false;
            }
            catch { }
        }
        /// <summary>
        /// 用來判斷選擇的欄位是否有要刪除的網站
        /// </summary>
        private bool IsNotRemoveSite()
        {
            // 用來判斷選擇的欄位是否有要刪除的網站
            try
            {
                // 利用層與層的繫節方式, 抓取Farm下面的WebApp
                foreach (TreeNode webAppNode in mSiteTreeView.Nodes[mFarmName].Nodes)
                {
                    // 利用層與層的繫節方式, 抓取WebApp下面的Site
                    foreach (TreeNode siteNode in webAppNode.Nodes)
                    {
                        // 紀錄現在的SiteCollection的名稱
                        string siteCollection = siteNode.Name;
                        // 如果SiteCollection已經被打勾表示要刪除Web,List根目錄到最底層
                        if (siteNode.Checked)
                        {
                            // A checked site collection is removed as a whole. Its web application
                            // node is recorded so that its site list reloads after the removal.
                            hasNodeChecked = true;
                            if (!mParentNodeList.Contains(siteNode.Parent))
                            {
                                mParentNodeList.Add(siteNode.Parent);
                            }
                            // Each SPSite is opened only to read its URL for the summary text and
                            // is disposed straight away.
                            SPSite testSite = new SPSite(siteCollection);
                            RemoveSiteInfoStr += testSite.Url.ToString() + ",";
                            testSite.Dispose();
                            continue;
                        }
                        // 這個階層是只刪除Web,List根目錄到某子目錄裡
                        List<string> webs = new List<string>();
                        foreach (TreeNode webNode in siteNode.Nodes)
                        {
                            if (webNode.Checked)
                            {
                                hasNodeChecked = true;
                                // The "." root web node records its grandparent, the web
                                // application, because deleting the root web affects the
                                // collection's entry in the site list. A subweb records its site
                                // collection node, so only that web list reloads.
                                if (webNode.Name == ".")
                                {
                                    if (!mParentNodeList.Contains(webNode.Parent.Parent))
                                    {
                                        mParentNodeList.Add(webNode.Parent.Parent);
                                    }
                                }
                                else
                                {
                                    if (!mParentNodeList.Contains(webNode.Parent))
                                    {
                                        mParentNodeList.Add(webNode.Parent);
                                    }
                                }
                                webs.Add(webNode.Name);
                            }
                        }
                        if (webs.Count > 0)
                        {

                            SPSite remSite = new SPSite(siteCollection);
                            SPWeb remWeb = null;
                            // Each web name is opened in turn, "." mapping to RootWeb. After the
                            // loop remWeb holds the last name in the list, and that is the URL
                            // added to the summary.
                            foreach (string web in webs)
                            {
                                if (web == ".")
                                {
                                    remWeb = remSite.RootWeb;
                                }
                                else
                                {
                                    remWeb = remSite.OpenWeb(web);
                                }
                            }
                            RemoveSiteInfoStr += remWeb.Url.ToString() + ",";
                            remSite.Dispose();
                            remWeb.Dispose();
                        }
                    }
                }
                if (!string.IsNullOrEmpty(RemoveSiteInfoStr))
                {
                    // Swaps the trailing comma for a period. For example, "A,B," becomes "A,B.".
                    RemoveSiteInfoStr = RemoveSiteInfoStr.Substring(0, RemoveSiteInfoStr.Length - 1) + ".";
                }
                // Any exception during the scan, such as a site URL that cannot be opened, makes
                // the method return false. The click then shows the "select a node" message.
                return hasNodeChecked;
            }
            catch
            {
                return false;
            }
        }
        /// <summary>
        /// 用來將WebSite網站刪除
        /// </summary>
        private void RemoveSite()
        {
            try
            {
                // Cleared before the walk so that only a removal in this run triggers the tree
                // refresh.
                hasNodeRemoved = false;
                // 利用層與層的繫節方式, 抓取Farm下面的WebApp
                foreach (TreeNode webAppNode in mSiteTreeView.Nodes[mFarmName].Nodes)
                {
                    // 利用層與層的繫節方式, 抓取WebApp下面的Site
                    foreach (TreeNode siteNode in webAppNode.Nodes)
                    {
                        // 紀錄現在的SiteCollection的名稱
                        string siteCollection = siteNode.Name;
                        // 如果SiteCollection已經被打勾表示要刪除Web,List根目錄到最底層
                        if (IsNodeChecked(siteNode))
                        {
                            // Unlike the recover and handler paths, a checked site collection is
                            // removed as a whole here even when its webs are loaded.
                            hasNodeChecked = true;
                            if (!mParentNodeList.Contains(siteNode.Parent))
                            {
                                mParentNodeList.Add(siteNode.Parent);
                            }
                            // hasNodeRemoved becomes true if any single removal succeeds. Failed
                            // removals are not reported.
                            if (mSiteManager.RemoveSiteCollection(siteCollection))
                            {
                                hasNodeRemoved = true;
                            }
                            continue;
                        }
                        // 這個階層是只刪除Web,List根目錄到某子目錄裡
                        List<string> webs = new List<string>();
                        foreach (TreeNode webNode in siteNode.Nodes)
                        {
                            if (IsNodeChecked(webNode))
                            {
                                hasNodeChecked = true;
                                // The parent chosen for refresh follows the same rule as in
                                // IsNotRemoveSite: a web application for the root web, a site
                                // collection for a subweb.
                                if (webNode.Name == ".")
                                {
                                    if (!mParentNodeList.Contains(webNode.Parent.Parent))
                                    {
                                        mParentNodeList.Add(webNode.Parent.Parent);
                                    }
                                }
                                else
                                {
                                    if (!mParentNodeList.Contains(webNode.Parent))
                                    {
                                        mParentNodeList.Add(webNode.Parent);
                                    }
                                }
                                webs.Add(webNode.Name);
                            }
                        }
                        // 刪除 [實際階層]
                        if (webs.Count > 0)
                        {
                            // All checked webs of one collection go to SiteManager in a single
                            // call.
                            if (mSiteManager.RemoveSite(siteCollection, webs))
                            {
                                hasNodeRemoved = true;
                            }
                        }
                    }
                }
                mWorkThread.Abort();
            }
            catch { }
        }

        #endregion

        /// <summary>
        /// 用來判斷Task執行的狀態
        /// </summary>
        private bool CheckNodeStatus()
        {
            // Read-and-clear: returns true once after a scan that found a checked node, then false
            // until a later scan sets the flag again.
            if (hasNodeChecked)
            {
                hasNodeChecked = false;
                return true;
            }
            return false;
        }

        /// <summary>
        /// Reads a node's check state on the thread that owns the tree view.
        /// </summary>
        private bool IsNodeChecked(TreeNode node)
        {
            // Worker threads may not touch the control, so the call re-enters itself through
            // Invoke on the UI thread. There InvokeRequired is false and the plain read happens,
            // while the worker blocks until the UI thread processes the call.
            if (mSiteTreeView.InvokeRequired)
            {
                return (bool)mSiteTreeView.Invoke(new Func<TreeNode, bool>(IsNodeChecked), node);
            }
            return node.Checked;
        }

        /// <summary>
        /// 用來判斷管理狀態的執行緒
        /// </summary>
        /// <returns></returns>
        private bool CheckManagerWorkingStaus()
        {
            // The label text is the only busy indicator. The form counts as busy while it shows
            // the processing text during an action or the loading text during a tree load.
            if (mStatusLbl.Text == STATUS_PROCESSING || mStatusLbl.Text == STATUS_LOADING)
            {
                return true;
            }
            return false;
        }

        #region NodeType

        /// <summary>
        /// Stored in each node's Tag to mark its level. Site is a site collection; Web is a web
        /// inside it, including the "." root node.
        /// </summary>
        enum NodeType
        {
            Farm,
            WebApp,
            Site,
            Web
        }

        #endregion

        private void MainForm_Load(object sender, EventArgs e)
        {

        }


    }
}

/*
 * Declares the main frmBase window: a TreeView of connections beside an MListView of databases in
 * a SplitContainer, with menu strips, a tool strip, context menus, image lists and file dialogs.
 * Behind them sit a NotesOperationWrapper, two user-searcher wrappers, a logger, an AveSQLite
 * object, an AnalyzeParameter and a second Form. Two static fields, a ReplicaHistoryComparer and a
 * string-to-string dictionary, are shared with other classes and start as null. Tree state is kept
 * in mTree, mLastClickNode, mServerNode and mFlag.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;
using BelneRa.NotesFiles;
using Domino;
using MigratorSecurityAPI;
using NotesFiles;
using LinqSqlDLL;

namespace BelneRa.NotesForms
{
    public class NewFormMain : frmBase
    {
        #region 委托

        /// <summary>
        /// Takes a message string; an instance can be given to Control.Invoke or BeginInvoke so the
        /// handler runs on the thread that owns the form.
        /// </summary>
        public delegate void DoExceptionHandler(String message);

        #endregion 委托

        #region 私有变量

        /// <summary>
        /// mTree and treeConnection are two separate TreeView fields; assigning one does not set
        /// the other.
        /// </summary>
        private TreeView mTree;
        /// <summary>
        /// A TreeNode reference stays usable after its node is removed, when its TreeView property
        /// becomes null, so a remembered node may no longer belong to any tree.
        /// </summary>
        private TreeNode mLastClickNode;

        private DomainUserSearcherWrapper mUserSearcher;
        private FBAUserSearchWrapper mFBAWrapper;

        /// <summary>
        /// Array length is fixed once created, so adding a menu item means building a new array.
        /// </summary>
        private ToolStripMenuItem[] historyStrip;

        #endregion 私有变量

        #region Notes迁移操作

        private NotesOperationWrapper mNotesOperation;
        /// <summary>
        /// Static and explicitly null: one comparer is shared by all code in the program, so
        /// replacing it here or elsewhere changes it for every reader.
        /// </summary>
        public static ReplicaHistoryComparer mReplicaHistoryComparer = null;

        #endregion Notes迁移操作

        #region log

        private Logger mLog;
        /// <summary>
        /// Separate from mLog; null until an AveSQLite object is assigned.
        /// </summary>
        private AveSQLite mSQlite;

        #endregion log

        #region Notes分析迁移结果

        /// <summary>
        /// Static and null at start, so callers must test for null or assign a dictionary before
        /// any lookup; string keys use the default ordinal, case-sensitive comparison.
        /// </summary>
        public static Dictionary<String, String> sIDPwdMapping = null; //<SharePoint用户帐号,Notes用户证书密码>

        #endregion Notes分析迁移结果

        #region 过滤部分

        private AnalyzeParameter mParameter;

        #endregion 过滤部分

        #region Tree中各Node关系处理参数

        private TreeNode mServerNode;
        /// <summary>
        /// mServerNode is null and mFlag false until code sets them.
        /// </summary>
        private bool mFlag;

        #endregion Tree中各Node关系处理参数

        #region 共通参数

        /// <summary>
        /// Both strings are null, not empty, until set.
        /// </summary>
        private String infoPathTemplatePath;
        private String formula;
        /// <summary>
        /// Field initializers run before the constructor, so every new form starts with this
        /// cleared.
        /// </summary>
        private Boolean mIsMultiMappingFromMenu = false;

        #endregion 共通参数

        /// <summary>
        /// Typed as plain Form, so only Form members are reachable without a cast.
        /// </summary>
        private Form formFilter;
        private IContainer components;

        #region Control

        private System.Windows.Forms.ColumnHeader columnHeaderTitle;
        private System.Windows.Forms.ColumnHeader columnHeaderServer;
        private System.Windows.Forms.ColumnHeader columnHeaderCreated;
        private System.Windows.Forms.ColumnHeader columnHeaderModified;
        private System.Windows.Forms.ColumnHeader columnHeaderDocCnt;
        private System.Windows.Forms.ColumnHeader columnHeaderSize;
        private System.Windows.Forms.ColumnHeader columnHeaderTemp;
        private System.Windows.Forms.ColumnHeader columnHeaderCategory;
        private System.Windows.Forms.ColumnHeader columnHeaderFileName;
        private System.Windows.Forms.ToolStripMenuItem tsmAnaData;
        private System.Windows.Forms.ToolStripMenuItem tsmSearchDoc;
        private System.Windows.Forms.ToolStripMenuItem tsmNewSearch;
        /// <summary>
        /// A control shows the strip assigned to its ContextMenuStrip property on right click; two
        /// strips are declared for the tree and one for the list view.
        /// </summary>
        private System.Windows.Forms.ContextMenuStrip contextMenuStripTreeViewRootNode;
        private System.Windows.Forms.ToolStripMenuItem tsmNewData;
        private System.Windows.Forms.ToolStripMenuItem tsmRefresh;
        private System.Windows.Forms.ContextMenuStrip contextMenuStripTreeViewSubNode;
        private System.Windows.Forms.ToolStripMenuItem tsmDisconnect;
        private System.Windows.Forms.ToolStripMenuItem tsmRef;
        private AveControl.MListView listViewDBs;
        private System.Windows.Forms.SplitContainer splitContainer1;
        private System.Windows.Forms.TreeView treeConnection;

        private System.Windows.Forms.ToolStripContainer toolStripContainer1;
        private System.Windows.Forms.ToolStrip toolStripQuickRun;
        private System.Windows.Forms.ToolStripButton tsbNewConn;
        private System.Windows.Forms.ToolStripButton tsbConTypeMap;
        private System.Windows.Forms.ToolStripButton tsbForMuti;
        private System.Windows.Forms.ToolStripButton tsbOpenMap;
        private System.Windows.Forms.ToolStripButton tsbAnaData;
        private System.Windows.Forms.ContextMenuStrip contextMenuStripListView;
        private System.Windows.Forms.ToolStripMenuItem tsmContentTypeMapping;
        private System.Windows.Forms.ToolStripMenuItem tsmUserMap;
        private System.Windows.Forms.ToolStripMenuItem tsmInfoMap;
        /// <summary>
        /// An item or node displays an image only when its index or key names an entry in the image
        /// list assigned to its control.
        /// </summary>
        private System.Windows.Forms.ImageList imageListForView;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator1;
        private System.Windows.Forms.ToolStripMenuItem tsmFilterConfig;
        /// <summary>
        /// ShowDialog returns DialogResult.OK only when the user confirms a file, after which
        /// FileName holds the chosen path.
        /// </summary>
        private System.Windows.Forms.OpenFileDialog openXsnDialog;
        private System.Windows.Forms.ToolStripMenuItem tsmAnaDa;
        private System.Windows.Forms.ToolStripMenuItem tsmSechDoc;
        private System.Windows.Forms.ToolStripMenuItem tsmNewFormula;
        private System.Windows.Forms.ImageList imageListForSmall;
        private System.Windows.Forms.ImageList imageListForLarge;
        private System.Windows.Forms.ToolStripMenuItem tsmNewMapping;

        private System.Windows.Forms.Panel panel1;
        private System.Windows.Forms.PictureBox pictureBox1;
        private System.Windows.Forms.PictureBox pictureBox2;

        private System.Windows.Forms.PictureBox pictureBox3;

        /// <summary>
        /// Five separate MenuStrip fields, menuStrip2 to menuStrip6, each holding its own top-level
        /// items.
        /// </summary>
        private System.Windows.Forms.MenuStrip menuStrip2;

        private System.Windows.Forms.ToolStripMenuItem tsmHelp;
        private System.Windows.Forms.MenuStrip menuStrip3;
        private System.Windows.Forms.ToolStripMenuItem tsmReport;
        private System.Windows.Forms.MenuStrip menuStrip4;
        private System.Windows.Forms.ToolStripMenuItem tsmAnalyzer;
        private System.Windows.Forms.MenuStrip menuStrip5;
        private System.Windows.Forms.MenuStrip menuStrip6;
        private System.Windows.Forms.ToolStripMenuItem tsmAbout;
        private System.Windows.Forms.ToolStripMenuItem tsmDataSumReport;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator6;
        private System.Windows.Forms.ToolStripMenuItem tsmAclReport;
        private System.Windows.Forms.ToolStripMenuItem tsmDataElement;
        private System.Windows.Forms.ToolStripMenuItem tsmDesignElement;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator7;
        private System.Windows.Forms.ToolStripMenuItem tsmReplicas;
        private System.Windows.Forms.ToolStripMenuItem tsmDesignElementCom;

        private System.Windows.Forms.ToolStripMenuItem tsmFilterCon;

        private System.Windows.Forms.ToolStripMenuItem tsmMapping;

        private System.Windows.Forms.ToolStripMenuItem tsmNotesTypeMapping;

        private System.Windows.Forms.ToolStripMenuItem tsmUserMapping;

        private System.Windows.Forms.ToolStripMenuItem tsmInfoPathMapping;

        private System.Windows.Forms.ToolStripMenuItem tsmFile;

        private System.Windows.Forms.ToolStripMenuItem toolStripMenuItemNewWizzard;

        private System.Windows.Forms.ToolStripMenuItem tsmExit;

        private System.Windows.Forms.ToolStripMenuItem tsmNewM;
        private System.Windows.Forms.ToolStripMenuItem tsmEdit;

        private System.Windows.Forms.ToolStripMenuItem tsmEditExistMap;

        private System.Windows.Forms.ToolStripMenuItem tsmConLdap;
        private System.Windows.Forms.ToolStripMenuItem tsmCreatemap;
        private System.Windows.Forms.OpenFileDialog openXMLDialog;
        private System.Windows.Forms.ToolStripMenuItem tsmUpdate;
        private System.Windows.Forms.ToolStripMenuItem tsmEndNotesSessions;
        private System.Windows.Forms.ToolStripMenuItem tsmConfigFBA;
        private System.Windows.Forms.ToolStripMenuItem tsmFBAMapping;
        private System.Windows.Forms.ToolStripMenuItem tsmFBAUSerMapping;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator2;

        #endregion Control
    }
}

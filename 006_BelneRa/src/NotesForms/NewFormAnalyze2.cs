/*
 * Holds the state of an analysis window built on frmBase: many Label, TextBox and MListView fields
 * arranged in MGroupBox, Panel and AvePanel containers, PictureBox fields, and the Notes objects
 * behind the figures. Two static dictionaries, one from display name to NotesDatabase and one from
 * NotesDatabase to AnalyzeNotesDB, are shared by every instance and reachable from other classes.
 * mCurrentDB and mCurrentDBAnalyzeMapping belong to one instance only. None of these fields has an
 * initializer, so each is null until assigned. The nested delegate types give fixed signatures for
 * passing a control, a string, an Int32 or a Boolean.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;
using AveControl;
using BelneRa.NotesFiles;
using Domino;
using NotesFiles;
using LinqSqlDLL;

namespace BelneRa.NotesForms
{
    public class NewFormAnalyze2 : frmBase
    {
        #region 生成报告

        #region 委托类型

        /// <summary>
        /// Returns a string for the given Control; Control.Invoke accepts an instance of it, runs
        /// it on the thread that owns the control's handle and returns the string boxed as object.
        /// </summary>
        public delegate string GetStringInfomation(Control control);

        /// <summary>
        /// Takes only the text, so unlike SetControlStringInfomation a method of this type must
        /// itself know which control or field receives it.
        /// </summary>
        public delegate void SetStringInfomation(string text);

        /// <summary>
        /// NewFormDocument declares a delegate with the same name and signature, but nested types
        /// are distinct, so an instance of one cannot be assigned to the other.
        /// </summary>
        public delegate void SetControlStringInfomation(Control control, string info);

        public delegate void SetInt32Infomation(Int32 value);

        public delegate void SetBooleanInformation(Boolean value);

        #endregion

        #endregion 生成报告

        /// <summary>
        /// IContainer that can hold components and dispose them as a group when the container
        /// itself is disposed.
        /// </summary>
        private IContainer components;
        private Label lblGenDownPicTotalSize;
        private Label lblGenDownOleObjTotalSize;
        private Label lblGenDownPicCount;
        private Label lblGenDownOleObjCount;
        private MGroupBox groupBox3;
        private Label lblGenDownSubCount;
        private Label lblGenDownFormsCount;
        private Label lblGenDownAttTotalSize;
        private Label lblGenDownDocTotalSize;
        private Label lblGenDownDocCount;
        private Label lblGenDownAttCount;
        private Label lblGenTotalSize;
        private Label lblGenDataCount;
        private Label lblGenViewCount;
        private Label lblChoose;
        private ComboBox comboBoxDB;

        /// <summary>
        /// mlog here and mLog further down are two distinct fields that differ only in case;
        /// assigning one leaves the other null.
        /// </summary>
        private Logger mlog;
        /// <summary>
        /// Both lists are null until created, so calling Add before assignment throws
        /// NullReferenceException.
        /// </summary>
        private List<string> mFormName;
        private List<ListViewItem> mDBItem;

        #region 信息分析

        private NotesOperation mOpreation;
        private NotesOperationWrapper mOperationWrapper;
        private AnalyzeParameter mParameter;

        /// <summary>
        /// Per instance, so two open analysis windows can each hold a different database while
        /// sharing the static mappings.
        /// </summary>
        private NotesDatabase mCurrentDB; //选中的DB
        private Logger mLog;

        /// <summary>
        /// Static, so one dictionary serves every instance and any class that names
        /// NewFormAnalyze2.mDBAnalyzeMapping; it is null until some code assigns it, and replacing
        /// it changes what all readers see at once.
        /// </summary>
        public static Dictionary<NotesDatabase, AnalyzeNotesDB> mDBAnalyzeMapping; //<源DB操作类,DB分析类>

        /// <summary>
        /// Same key and value types as the static mapping but owned by this instance, so entries
        /// added here are not visible to other windows.
        /// </summary>
        private Dictionary<NotesDatabase, AnalyzeNotesDB> mCurrentDBAnalyzeMapping;
        /// <summary>
        /// Also static and null until assigned; the NotesDatabase it returns has the key type of
        /// mDBAnalyzeMapping, so a display name can lead to an AnalyzeNotesDB in two lookups.
        /// </summary>
        public static Dictionary<string, NotesDatabase> mDBMapping; //<显示名称,Notes操作DB>
        /// <summary>
        /// Keyed by bare file name, so two files with the same name in different folders share one
        /// key: Add throws ArgumentException on the second, while the indexer overwrites the first
        /// path.
        /// </summary>
        private Dictionary<string, string> mFullPathFileNameDic; //保存文件全路径的字典：<文件名,全路径文件名>

        #endregion 信息分析

        /// <summary>
        /// TextBox.Text is a string, so numeric totals must be formatted before they are shown here
        /// and parsed if read back.
        /// </summary>
        private TextBox txtTotalDocSize;
        private TextBox txtTotalSize;
        private TextBox txtTotalPictureCount;
        private TextBox txtTotalObjectCount;
        private TextBox txtTotalAttCount;
        private TextBox txtTotalPictureSize;
        private TextBox txtTotalObjectSize;
        private TextBox txtTotalDocCount;
        private TextBox txtTotalSubFormCount;
        private TextBox txtTotalFormCount;
        private TextBox txtTotalViewCoun;
        private TextBox txtTotalDBCount;
        private Panel panelChooseDB;
        private Panel panelDatabseInfoSummary;
        private PictureBox pictureBoxClose;

        /// <summary>
        /// CheckedListBox keeps a checked state for each item apart from selection; CheckedItems
        /// returns only the checked ones.
        /// </summary>
        private MGroupBox gbRoles;
        private CheckedListBox checkedListBoxRoles;

        private MGroupBox gbAccDetails;
        private CheckedListBox chlistbox;
        private MListView listViewACLs;
        private ColumnHeader columnHeader9;
        private ColumnHeader columnHeader10;
        private ColumnHeader columnHeader11;

        //报表
        public List<ReplicaCompareResult> replicaComparison;

        private TextBox txtDBAdminServer;
        private Label lblRepAdmin;

        private MGroupBox gbComBasic;
        private TextBox txtDBPictureCount;
        private TextBox txtDBObjectCOunt;
        private TextBox txtDBAttCountValue;
        private TextBox txtDBDocCountValue;
        private Label lblComPicCount;
        private Label lblComOleObjCount;
        private Label lblComDocCount;
        private Label lblComAttCount;

        private MGroupBox gbComSize;
        private TextBox txtDBPictureTotalSize;
        private TextBox txtDBObjectTotalSize;
        private TextBox txtDBAttTotalSizeValue;
        private TextBox txtDBDocTotalSize;
        private TextBox txtDBTotalSizeValue;
        private Label lblComTotalSize;
        private Label lblComOleObjTotalSize;
        private Label lblComPicTotalSize;
        private Label lblComAttTotalSize;
        private Label lblComDocTotalSize;

        private MGroupBox gbDeAnaTemplate;
        private Label lblDeAnaSamePages;
        private Label lblDeAnaSameView;
        private Label lblDeAnaSameForms;
        private TextBox txtDBDesignSamePagesCount;
        private TextBox txtDBDesigDifferentPagesCount;
        private TextBox txtDBDesignSameViewsCount;
        private TextBox txtDBDesignSameFormsCount;
        private Label lblDeAnaDiffPages;
        private TextBox txtDBDesigDifferentViewsCount;
        private TextBox txtDBDesigDifferentFormsCount;
        private Label lblDeAnaDiffViews;
        private Label lblDeAnaDiffForms;

        private MGroupBox gbDeAnaDe;
        private TextBox txtDBDesignSunformsCounr;
        private TextBox txtDBDesignFoldersCount;
        private Label lblDeAnaSubCount;
        private Label lblDeAnaSharedFieCount;
        private TextBox txtDBDesignLibrariesCount;
        private TextBox txtDBDesignFieldsCount;
        private TextBox txtDBDesignPagesCount;
        private Label lblDeAnaScripLibCount;
        private Label lblDeAnaFoldersCount;
        private Label lblDeAnaPagesCount;
        private TextBox txtDBDesignAgentCount;
        private TextBox txtDBDesignViewCount;
        private TextBox txtDBDesignFormCount;
        private Label lblDeAnaAgentsCount;
        private Label lblDeAnaViewsCount;
        private Label lblDeAnaFormsCount;

        private MGroupBox gbGenDeEleCom;
        private TextBox txtSubformComplexity;
        private Label lblGenSubCom;
        private TextBox txtFieldComplexity;
        private Label lblGenFieldCom;
        private TextBox txtFolderComplexity;
        private Label lblGenFolderCom;
        private TextBox txtAgentComplexity;
        private Label lblGenAgentCom;
        private TextBox txtViewComplexity;
        private Label lblGenViewCom;
        private TextBox txtFormComplexity;
        private Label lblGenFormCom;
        private TextBox txtDesignElementComplexity;
        private Label lblGenDeEleCom;

        private MGroupBox gbGeneral;
        private TextBox txtDataComplexityAttSize;
        private Label lblGenAttSize;
        private TextBox txtDataComplexityAttCount;
        private TextBox txtDataComplexityOleSize;
        private Label lblGenOleObjSize;
        private TextBox txtDataComplexityOleCount;
        private Label lblGenPicSize;
        private TextBox txtDataComplexityPictureSize;
        private Label lblGenAttCount;
        private Label lblGenOleObjCount;
        private TextBox txtDataComplexityPictureCount;
        private Label lblGeneralPicCou;
        private TextBox txtDocumentComplexity;
        private Label lblGeneralDocCom;

        private TextBox txtDBCreateTimeValue;
        private TextBox txtDBModifyTimeValue;
        private Label lblAnaLastModTime;
        private Label lblAnaCreatedTime;
        private MGroupBox gbAnaInfo;
        /// <summary>
        /// MListView with four ColumnHeader fields; a header appears only once it is added to the
        /// list view's Columns collection.
        /// </summary>
        private MListView listViewGeneralReplicas;
        private ColumnHeader columnHeader1;
        private ColumnHeader columnHeader2;
        private ColumnHeader columnHeader3;
        private ColumnHeader columnHeader4;
        private TextBox txtDBType;
        private Label lblAnaType;
        private TextBox txtDBCategory;
        private Label lblAnaCate;
        private TextBox txtDBpath;
        private Label lblAnaPath;
        private TextBox txtDBServer;
        private Label lblAnaServer;
        private TextBox txtDBTitle;
        private Label lblAnaTitle;

        private MGroupBox gbAccCom;
        private Label lblAccDiffPages;
        private Label lblAccDiffViews;
        private Label lblAccDiffForms;
        private TextBox txtReSameDocuments;
        private Label lblAccSameDoc;
        private TextBox txtReDifferentDocument;
        private Label lblAccDiffDoc;
        private TextBox txtReDifferentPages;
        private TextBox txtReSamePages;
        private Label lblAccSamePages;
        private TextBox txtReDifferentViews;
        private TextBox txtReDifferentForms;
        private TextBox txtReSameViews;
        private TextBox txtReSameForms;
        private Label lblAccSameViews;
        private Label lblAccSameForms;
        private Label lblDaAccYouCan;
        private MGroupBox gbAccInfo;
        private MListView listViewReplicas;
        private ColumnHeader columnHeader5;
        private ColumnHeader columnHeader6;
        private ColumnHeader columnHeader7;
        private ColumnHeader columnHeader8;
        private TextBox txtTotalAttSize;
        private AvePanel panelDesignAnalysis;
        private PictureBox pictureBoxDesignAnalysis;
        private Panel panelDatabaseAccess;
        private PictureBox pictureBoxDatabaseAccess;
        private PictureBox pictureBoxReplicaComparison;
        private PictureBox pictureBoxGeneral;
        private PictureBox pictureBoxComplexity;
        private PictureBox pictureBoxDataAnalysis;
        private AvePanel panelDataAnalysis;
        private PictureBox pictureBoxElementDetail;
        private PictureBox pictureBoxScanDifference;
        private PictureBox pictureBoxDifferenceDetails;
        private PictureBox pictureBoxByForm;
        private PictureBox pictureBoxByAuthor;
        private PictureBox pictureBoxScanDataDetail;
        private AvePanel panelComplexity;
        private PictureBox pictureBoxScanDesignDetail;
        private AvePanel panelReplicaComparison;
        private AvePanel panelGeneral;
        private PictureBox pictureBoxDifferenceDetail;
        private AvePanel panelTabControl;
        private Label lblDesignCom;
        private Label lblDataCom;
    }
}

/*
 * Declares a frmBase window with running counts and sizes for documents, attachments, OLE objects
 * and pictures, the text boxes and MListView columns that display them, and a list of
 * NotesDatabase objects with an AnalyzeParameter. The only behaviour here is the constructor,
 * which calls InitializeComponent. Counts are Int32 and sizes double, all set to zero by their
 * initializers, so each new instance starts its totals from nothing.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;
using Domino;
using BelneRa.NotesDocuments;
using NotesFiles;
using LinqSqlDLL;
using Microsoft.SharePoint.Administration;
using DEV_DLL;
using AveControl;
using DEV_CONFIG;
using AveConsoleExtend;
using LangResource;

namespace BelneRa.NotesForms
{
    public partial class NewFormDocument : frmBase
    {
        #region 委托

        /// <summary>
        /// Same name and signature as the delegate in NewFormAnalyze2, but a separate nested type,
        /// so instances of the two are not interchangeable.
        /// </summary>
        public delegate void SetControlStringInfomation(Control control, string info);

        #endregion 委托

        #region 构造函数和析构函数

        /// <summary>
        /// Does nothing beyond InitializeComponent; field initializers run before the body, so the
        /// counters are already zero and the list and reference fields null when it starts.
        /// </summary>
        public NewFormDocument()
        {
            InitializeComponent();
        }

        #endregion 构造函数和析构函数

        /// <summary>
        /// List of InfoXML objects, null until assigned because it has no initializer.
        /// </summary>
        private List<InfoXML> infoList;

        public string mClassify;
        private NotesOperationWrapper wapper;

        #region 临时变量

        /// <summary>
        /// Counts are Int32 and sizes double: size totals keep fractional values, while an Int32
        /// count in unchecked code wraps to a negative number past 2,147,483,647.
        /// </summary>
        private Int32 DocCountValue = 0;

        private double DocTotalSizeValue = 0.0;

        private Int32 AttCountValue = 0;

        private double AttTotalSizeValue = 0.0;

        private Int32 ObjectCountValue = 0;

        private double ObjectTotalSizeValue = 0.0;

        private Int32 PictureCountValue = 0;

        private double PictureSizeValue = 0.0;

        #endregion 临时变量

        #region 应用于迁移的组合条件

        /// <summary>
        /// Both are null until assigned, so code using them must set them first.
        /// </summary>
        private List<NotesDatabase> mDBs;
        private AnalyzeParameter mParameter;

        #endregion 应用于迁移的组合条件

        #region 私有变量

        private Logger mLog;

        #endregion 私有变量

        private IContainer components;
        private System.Windows.Forms.ColumnHeader chOleObjtotalCount;
        private System.Windows.Forms.TextBox txtDBAttTotalSizeValue;
        private System.Windows.Forms.ColumnHeader chAttCount;
        private System.Windows.Forms.ColumnHeader chPicTotalSize;
        private System.Windows.Forms.ColumnHeader chPicCount;
        private System.Windows.Forms.ColumnHeader chOleObjCount;
        private AveControl.MListView listViewDocument;
        private System.Windows.Forms.ColumnHeader chName;
        private System.Windows.Forms.ColumnHeader chCreated;
        private System.Windows.Forms.ColumnHeader chLastMod;
        private System.Windows.Forms.ColumnHeader chDocuTotal;
        private System.Windows.Forms.ColumnHeader chAttTotalSize;
        private System.Windows.Forms.Label lblAttTotalSize;
        private System.Windows.Forms.Label lblDocTotal;
        private System.Windows.Forms.PictureBox picTotalInfo;
        private System.Windows.Forms.PictureBox picExit;
        private AveControl.MGroupBox gbSize;
        private AveControl.MGroupBox gbDocDetails;
        private System.Windows.Forms.TextBox txtDBObjectTotalSize;
        private System.Windows.Forms.TextBox txtDocTotalSize;
        private System.Windows.Forms.TextBox txtDBPictureTotalSize;
        private System.Windows.Forms.Label lblOleObjTotalSize;
        private System.Windows.Forms.Label lblPicTotalSize;
        private AveControl.MGroupBox gbBasic;
        private System.Windows.Forms.TextBox txtDocCountValue;
        private System.Windows.Forms.Label lblDocCounts;
        private System.Windows.Forms.TextBox txtPictureCount;
        private System.Windows.Forms.TextBox txtDBObjectCOunt;
        private System.Windows.Forms.TextBox txtDBAttCountValue;
        private System.Windows.Forms.Label lblPicCount;
        private System.Windows.Forms.Label lblOleObjCount;
        private System.Windows.Forms.Label lblAttCount;
        private System.Windows.Forms.Label lblSearchRUle;
        private System.Windows.Forms.TextBox textBox1;
        private System.Windows.Forms.PictureBox pictureBox1;
        private System.Windows.Forms.PictureBox pictureBoxSearch;
    }
}

/*
 * Holds the state of a frmBase window for one Notes database: the NotesDatabase, its
 * AnalyzeNotesDB, an InfoXML object and a logger, plus a TreeView, an MListView with four
 * ColumnHeader fields and a RichTextBox. None of these fields has an initializer.
 */
using System.Windows.Forms;
using Domino;
using NotesFiles;
using LinqSqlDLL;
using AveControl;

namespace BelneRa.NotesForms
{
    public class NewFormDesignElement : frmBase
    {
        private InfoXML info;
        private NotesDatabase mDB;
        private AnalyzeNotesDB mAnalyze;
        private Logger mLog;

        private System.ComponentModel.IContainer components;
        private MListView listViewDesign;
        private System.Windows.Forms.ColumnHeader columnHeader1;
        private System.Windows.Forms.ColumnHeader columnHeader2;
        private System.Windows.Forms.ColumnHeader columnHeader3;
        private System.Windows.Forms.ColumnHeader columnHeader4;
        private System.Windows.Forms.TreeView treeViewDesignElement;
        private System.Windows.Forms.RichTextBox txtElementDetail;
        private System.Windows.Forms.PictureBox pictureBoxClose;
        /// <summary>
        /// A tree node shows an image only when its ImageIndex or ImageKey refers to an entry in
        /// the list assigned to the TreeView.
        /// </summary>
        private System.Windows.Forms.ImageList imageListForTreeView;
    }
}

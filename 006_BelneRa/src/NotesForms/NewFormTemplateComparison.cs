/*
 * Declares a frmBase window holding one TemplateComparison, an MListView, five ColumnHeader fields
 * and a close picture box. The comparison has no initializer, so it stays null until assigned.
 */
using System.Windows.Forms;
using NotesFiles;
using LinqSqlDLL;
using BelneRa.NotesFiles;

namespace BelneRa.NotesForms
{
    public class NewFormTemplateComparison : frmBase
    {
        private TemplateComparison mComparison;
        private System.ComponentModel.IContainer components;
        private AveControl.MListView listViewDesignElementDif;
        private System.Windows.Forms.ColumnHeader chName;
        private System.Windows.Forms.ColumnHeader chAlias;
        private System.Windows.Forms.ColumnHeader chLastModified;
        private System.Windows.Forms.ColumnHeader chCreated;
        private System.Windows.Forms.PictureBox pictureBoxClose;
        private System.Windows.Forms.ColumnHeader chStatus;
    }
}

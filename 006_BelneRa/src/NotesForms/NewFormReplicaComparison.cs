/*
 * Declares a frmBase window with an MListView, six ColumnHeader fields and a close picture box. It
 * holds a list of ReplicaCompareResult entries and a TemplateComparison, both null until assigned.
 */
using System.Collections.Generic;
using System.Windows.Forms;
using BelneRa.NotesFiles;
using AveControl;

namespace BelneRa.NotesForms
{
    public class NewFormReplicaComparison : frmBase
    {
        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.ColumnHeader chName;
        private System.Windows.Forms.ColumnHeader chStatus;
        private System.Windows.Forms.ColumnHeader chLastModified;
        private System.Windows.Forms.ColumnHeader chTemplateName;
        private System.Windows.Forms.ColumnHeader chReplica;
        private System.Windows.Forms.ColumnHeader chReplicaLast;
        private System.Windows.Forms.PictureBox pictureBoxClose;
        private List<ReplicaCompareResult> mReplicaComparisonDataElements;
        private TemplateComparison mReplicaComparisonDesignElements;
        private MListView listViewDifDetails;
    }
}

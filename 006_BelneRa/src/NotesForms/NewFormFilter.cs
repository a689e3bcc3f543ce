/*
 * Declares a frmBase window holding an AnalyzeParameter and three groups of input controls, each
 * inside its own panel. The first is a size range chosen from two combo boxes, the second is
 * created and modified date ranges from DateTimePicker pairs, and the third is a list of form
 * names typed into a text box. Each group has CheckBox fields beside it, and picture boxes sit
 * alongside the panels.
 */
using System.ComponentModel;
using System.Windows.Forms;
using NotesFiles;

namespace BelneRa.NotesForms
{
    public class NewFormFilter : frmBase
    {
        private AnalyzeParameter mParameter;

        #region Private UI Elements

        private IContainer components;
        private System.Windows.Forms.Label label6;
        private System.Windows.Forms.Label label5;
        /// <summary>
        /// SizeDefault and SizeDisable each keep their own Checked state, so both can be checked at
        /// the same time.
        /// </summary>
        private System.Windows.Forms.CheckBox SizeDefault;
        private System.Windows.Forms.Label SizeMax;
        private System.Windows.Forms.Label SizeMin;
        private System.Windows.Forms.ComboBox SizeThird;
        private System.Windows.Forms.ComboBox SizeFirst;
        private System.Windows.Forms.CheckBox SizeDisable;

        /// <summary>
        /// DateTimePicker.Value is a non-nullable DateTime, so a range bound always has a value
        /// even when the user never touches the picker.
        /// </summary>
        private System.Windows.Forms.DateTimePicker CTimeBefore;
        private System.Windows.Forms.Label CreateBefore;
        private System.Windows.Forms.DateTimePicker CTimeAfter;
        private System.Windows.Forms.Label CreateAfter;
        private System.Windows.Forms.Label CreateTime;

        private System.Windows.Forms.DateTimePicker MTimeBefore;
        private System.Windows.Forms.Label ModifyBefore;
        private System.Windows.Forms.Label ModifyAfter;
        private System.Windows.Forms.Label ModifyTime;
        private System.Windows.Forms.DateTimePicker MTimeAfter;
        private System.Windows.Forms.CheckBox TimeDisable;

        /// <summary>
        /// ListBox items are plain objects and duplicates are allowed, so the same form name can
        /// appear twice unless code checks before adding.
        /// </summary>
        private System.Windows.Forms.ListBox FormCollection;
        private System.Windows.Forms.Label lblFormName;
        private System.Windows.Forms.TextBox FormName;
        private System.Windows.Forms.CheckBox FormDisable;

        #endregion Private UI Elements

        private System.Windows.Forms.PictureBox pictureBox1;
        private System.Windows.Forms.Panel panelSizeFilter;
        private System.Windows.Forms.Panel panelTimeFilter;
        private System.Windows.Forms.Panel panelFormFilter;
        private System.Windows.Forms.PictureBox pictureBoxSizeFilter;
        private System.Windows.Forms.PictureBox pictureBoxTimerFilter;
        private System.Windows.Forms.PictureBox pictureBoxFormFilter;
        private System.Windows.Forms.PictureBox pictureBoxOK;
        private System.Windows.Forms.PictureBox pictureBoxRemove;
        private System.Windows.Forms.PictureBox pictureBoxAdd;
    }
}

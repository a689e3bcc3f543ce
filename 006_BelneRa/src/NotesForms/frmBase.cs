/*
 * Base Form for every NotesForms window here; it adds a components field.
 */
using System.Windows.Forms;
using NotesFiles;

namespace BelneRa.NotesForms
{
    public class frmBase : Form
    {
        private System.ComponentModel.IContainer components;
    }
}

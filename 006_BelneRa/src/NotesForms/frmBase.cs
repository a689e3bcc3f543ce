using System.Windows.Forms;
using AveConsoleExtend;
using NotesFiles;
using LangResource;

namespace BelneRa.NotesForms
{
    /// <summary>
    /// Base class of NewFormMain, NewFormWizzard and the other NewForm form classes.
    /// </summary>
    public class frmBase : Form
    {
        private System.ComponentModel.IContainer components;
    }
}

using System;
using System.Windows.Forms;

namespace BelneRa.NotesForms
{
    static class Program
    {
        [STAThread]
        static void Main()
        {
            Application.SetCompatibleTextRenderingDefault(false);
            Application.Run(new NewFormMain());
        }
    }
}

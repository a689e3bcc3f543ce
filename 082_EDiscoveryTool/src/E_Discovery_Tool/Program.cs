/*
 * Runs MainForm as the application's message loop on an STA thread, with GDI text rendering as the
 * control default.
 */
using System;
using System.Windows.Forms;

namespace E_Discovery_Tool
{
    static class Program
    {
        /// <summary>
        /// 應用程式的主要進入點。
        /// </summary>
        [STAThread]
        static void Main()
        {
            Application.SetCompatibleTextRenderingDefault(false);
            Application.Run(new MainForm());
        }
    }
}

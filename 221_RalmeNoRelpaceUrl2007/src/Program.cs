/*
 * Runs the main form only when the current Windows user is in the Administrators role. Otherwise
 * it starts this executable again with the "runas" verb and the same arguments, then this instance
 * ends.
 */
using System;
using System.Diagnostics;
using System.Windows.Forms;
using System.Security.Principal;
namespace RalmeNo.RelpaceUrl2007
{
    static class Program
    {
        /// <summary>
        /// 应用程序的主入口点。
        /// </summary>
        [STAThread]
        static void Main(string[] Args)
        {
            WindowsIdentity identity = WindowsIdentity.GetCurrent();
            WindowsPrincipal principal = new WindowsPrincipal(identity);

            if (principal.IsInRole(WindowsBuiltInRole.Administrator))
            {
                Application.Run(new MainForm()); 
            }
            else
            {
                ProcessStartInfo proc = new ProcessStartInfo();
                proc.FileName = Application.ExecutablePath;
                // The arguments are joined again with single spaces and are not re-quoted.
                String strArgs = String.Join(" ", Args);
                proc.Arguments = strArgs;
                // The runas verb asks Windows for elevation. If the prompt is cancelled,
                // Process.Start throws Win32Exception, which is ignored, so this instance simply
                // ends.
                proc.Verb = "runas";
               
                try
                {
                    Process.Start(proc);
                }
                catch (System.ComponentModel.Win32Exception)
                {
                }
                Application.Exit(); 
            }
        }
    }
}

using System;
using System.Diagnostics;
using System.Security.Principal;

namespace SiteBinTool
{
    /// <summary>
    /// Tells whether the tool runs with administrator rights, and starts it again elevated when it
    /// does not.
    /// </summary>
    static class VistaSecurity
    {
        public static bool IsAdmin()
        {
            WindowsPrincipal principal = new WindowsPrincipal(WindowsIdentity.GetCurrent());
            return principal.IsInRole(WindowsBuiltInRole.Administrator);
        }

        /// <summary>
        /// Starts fileName with the "runas" verb, which asks the user for elevation. A refused
        /// prompt starts nothing.
        /// </summary>
        public static void RestartElevated(string fileName)
        {
            ProcessStartInfo startInfo = new ProcessStartInfo();
            startInfo.UseShellExecute = true;
            startInfo.WorkingDirectory = Environment.CurrentDirectory;
            startInfo.FileName = fileName;
            startInfo.Verb = "runas";
            try
            {
                Process.Start(startInfo);
            }
            catch (System.ComponentModel.Win32Exception)
            {
            }
        }
    }
}

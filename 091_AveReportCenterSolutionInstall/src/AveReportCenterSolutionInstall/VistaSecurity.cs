using System;
using System.Runtime.InteropServices;
using System.Security;

namespace AveReportCenterSolutionInstall
{
    /// <summary>
    /// Useage:
    /// When necessary use this class shieldbutton 
    /// </summary>
    public static class VistaSecurity
    {
        internal const int BCM_FIRST = 0x1600;
        /// <summary>
        /// 0x1600 + 0x0C = 0x160C. Sent to a button, it shows or hides the elevation shield.
        /// </summary>
        internal const int BCM_SETSHIELD = (BCM_FIRST + 0x000C); // Elevated button
        [DllImport("user32")]
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static extern uint SendMessage(IntPtr hWnd, uint msg, uint wParam, uint lParam);

        /// <summary>
        /// True when the program runs with administrator rights.
        /// </summary>
        public static bool IsAdmin()
        {
            System.Security.Principal.WindowsPrincipal principal = new System.Security.Principal.WindowsPrincipal(System.Security.Principal.WindowsIdentity.GetCurrent());
            return principal.IsInRole(System.Security.Principal.WindowsBuiltInRole.Administrator);
        }

        /// <summary>
        /// Starts this program again, asking for administrator rights.
        /// </summary>
        public static void RestartElevated()
        {
            System.Diagnostics.ProcessStartInfo startInfo = new System.Diagnostics.ProcessStartInfo();
            startInfo.UseShellExecute = true;
            startInfo.WorkingDirectory = Environment.CurrentDirectory;
            startInfo.FileName = System.Windows.Forms.Application.ExecutablePath;
            startInfo.Verb = "runas";
            System.Diagnostics.Process.Start(startInfo);
        }
    }

}

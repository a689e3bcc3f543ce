using System;
using Microsoft.Win32;

namespace IUSSAPVCService
{
    /// <summary>
    /// The agent's install folder, as the setup writes it (with a trailing backslash).
    /// </summary>
    public class GetParameter
    {
        /// <summary>
        /// Reads HKLM\Software\ralmeno\DocAve4, value path; logs and gives null when it is missing.
        /// </summary>
        public static string getinstallpath()
        {
            try
            {
                return Registry.LocalMachine.OpenSubKey("Software\\ralmeno\\DocAve4").GetValue("path").ToString();
            }
            catch (Exception ex)
            {
                IUSSAPVCService.myLog.Error(IUSSAPVCService.log.GetString("L0002", IUSSAPVCService.culture), ex);
                return null;
            }
        }
    }
}

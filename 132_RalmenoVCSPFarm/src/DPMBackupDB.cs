/*
 * Extends NativeBackupDB with fields for a DPM PowerShell executor, a script file and its content,
 * and a browse-result path. It also imports the Unicode Win32 file move and delete calls from
 * kernel32, which set the last error on failure.
 */
using System.Data.SqlClient;
using System.IO.Compression;

using Ralmeno.Common;
using Ralmeno.VCSPFarm;
using System.Runtime.InteropServices;
using Ralmeno.Security.Client;

namespace Ralmeno.VCSPFarm
{
    public class DPMBackupDB : NativeBackupDB
    {
        //Variables.
        private DPMPowerShellExecutor DPMPSExecutor;
        private string DPMScriptFile;
        private string DPMScriptContent;
        private string DPMBrowseResultFilePath;

        [DllImport("kernel32.dll", CharSet = CharSet.Unicode, SetLastError = true)]
        static extern bool MoveFileW(string lpExistingFileName, string lpNewFileName);

        [DllImport("kernel32.dll", CharSet = CharSet.Unicode, SetLastError = true)]
        static extern bool DeleteFileW(string lpFileName);
    }
}

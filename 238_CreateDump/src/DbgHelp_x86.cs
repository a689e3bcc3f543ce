/*
 * Binds MiniDumpWriteDump from dbghelp_x86.dll; WriteDump forwards all seven arguments unchanged
 * and returns the native success flag.
 */
using System;
using System.Runtime.InteropServices;

namespace CreateDump
{
    class DbgHelp_x86
    {
        /// <summary>
        /// SetLastError keeps the native failure code so a caller can read it after a false return,
        /// as Program does through Win32Exception.
        /// </summary>
        [DllImport("dbghelp_x86.dll", EntryPoint = "MiniDumpWriteDump", SetLastError = true)]
        extern static bool MiniDumpWriteDump (
            IntPtr hProcess,
            Int32 ProcessId,
            IntPtr hFile,
            DumpCommon.MINIDUMP_TYPE DumpType,
            IntPtr ExceptionParam,
            IntPtr UserStreamParam,
            IntPtr CallackParam);

        public static bool WriteDump(IntPtr hProcess, Int32 ProcessId, IntPtr hFile, DumpCommon.MINIDUMP_TYPE DumpType, IntPtr ExceptionParam, IntPtr UserStreamParam, IntPtr CallackParam)
        {
            return MiniDumpWriteDump(hProcess, ProcessId, hFile, DumpType, ExceptionParam, UserStreamParam, CallackParam);
        }
    }
}

/*
 * Abstract holder of static members: a P/Invoke declaration of the Win32 LookupAccountName and a
 * static log.
 */
using System;
using System.Text;
using System.Runtime.InteropServices;
using Ralmeno.Common;

namespace RalmeNo.Migrator
{
    [AveVersionAttribute("$Revision: 103701 $")]
    public abstract class PFUtility
    {
        /// <summary>
        /// Under the Win32 contract, a call with a null Sid and zero sizes fails but fills cbSid
        /// and cchReferencedDomainName with the sizes needed, so a second call can then succeed.
        /// SetLastError exposes the error code through Marshal.GetLastWin32Error.
        /// </summary>
        [DllImport("advapi32.dll", SetLastError = true, CharSet = CharSet.Unicode, EntryPoint = "LookupAccountName")]
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static extern bool LookupAccountName(
            string lpSystemName, string lpAccountName,
            IntPtr Sid, ref int cbSid,
            System.Text.StringBuilder ReferencedDomainName,
            ref int cchReferencedDomainName,
            ref int peUse);

        private static EvtaBex mLog;
    }
}

/*
 * Shared helper base that declares a Win32 account lookup and a static logger; it is abstract, so
 * it cannot be instantiated directly.
 */
using System;
using System.Text;
using Ralmeno.Common;
using System.Security.Principal;
using System.Runtime.InteropServices;

namespace RalmeNo.Migrator
{
    /// <summary>
    /// 一些公共的函数
    /// </summary>
    [AveVersion("$Revision: 103701 $")]
    public abstract class PFUtility
    {
        /// <summary>
        /// Usually called twice: with a zero Sid pointer and zero sizes it fails but writes the
        /// needed SID and domain sizes, then it is called again with buffers that large.
        /// </summary>
        [DllImport("advapi32.dll", CharSet = CharSet.Unicode, SetLastError = true)]
        internal static extern bool LookupAccountName(
            string lpSystemName, string lpAccountName,
            IntPtr Sid, ref int cbSid, System.Text.StringBuilder
            ReferencedDomainName, ref int cchReferencedDomainName,
            ref int peUse);
        /// <summary>
        /// 用户日志
        /// </summary>
        private static EvtaBex mLog;
    }
}

/*
 * An abstract class that holds a static logger and a P/Invoke declaration of Win32
 * LookupAccountName, which resolves an account name to its SID and domain.
 */
using System;
using System.Text;
using Microsoft.SharePoint;
using System.Security.Permissions;
using System.Security.AccessControl;
using Ralmeno.Common;
using System.Runtime.InteropServices;
using Microsoft.SharePoint.Utilities;

namespace RalmeNo.PFMigrator2010
{
    [AveVersionAttribute("$Revision: 115144 $")]
    public abstract class PFUtility
    {
        #region LookupPermission
        /// <summary>
        /// With buffer sizes of zero, the call returns false and writes the sizes it needs into
        /// cbSid and cchReferencedDomainName. SetLastError lets callers read the error code through
        /// Marshal.GetLastWin32Error.
        /// </summary>
        [DllImport("advapi32.dll", SetLastError = true, CharSet = System.Runtime.InteropServices.CharSet.Unicode)]
        internal static extern bool LookupAccountName(string lpSystemName, string lpAccountName,
            IntPtr Sid, ref int cbSid, System.Text.StringBuilder ReferencedDomainName,
            ref int cchReferencedDomainName, ref int peUse);
        #endregion
        
        static EvtaBex mLog;
    }
}

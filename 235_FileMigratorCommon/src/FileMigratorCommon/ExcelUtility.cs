/*
 * Supplies a header dictionary that ignores case and is created on the first read of
 * InsensitiveTableHeader.
 */
using System;
using System.Collections.Generic;
using System.Data.OleDb;
using Ralmeno.Common;
using System.Runtime.CompilerServices;
namespace FileMigratorCommon
{
    [AveVersion("$Revision: 104248 $")]
    public class ExcelUtility
    {
        public Dictionary<string, string> mInsensitiveTableHeader;
        public Dictionary<string, string> InsensitiveTableHeader
        {
            [MethodImplAttribute(MethodImplOptions.NoInlining)]
            get
            {
                // With OrdinalIgnoreCase, "Name" and "NAME" hit one entry. A dictionary assigned
                // straight to the public field is returned as is, with its own comparer.
                if (null == mInsensitiveTableHeader)
                {
                    mInsensitiveTableHeader = new Dictionary<string, string>(StringComparer.OrdinalIgnoreCase);
                }
                return mInsensitiveTableHeader;

            }
        }


    }
}

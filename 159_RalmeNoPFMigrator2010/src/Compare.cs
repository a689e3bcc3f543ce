/*
 * Orders strings longest first and breaks length ties with the culture-sensitive string.CompareTo.
 */
using System;
using System.Collections.Generic;
using System.Runtime.CompilerServices;

namespace RalmeNo.PFMigrator2010
{
    public class Compare : IComparer<string>
    {
        [MethodImpl(MethodImplOptions.NoInlining)]
        int IComparer<string>.Compare(string x, string y)
        {
            // With "abcd" and "ab" this returns -1, so "abcd" sorts first; a null x throws on
            // Length.
            if (x.Length > y.Length)
                return -1;
            if (x.Length == y.Length)
                return x.CompareTo(y);
            return 1;
        }
    }
}

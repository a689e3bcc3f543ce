/*
 * Orders strings in descending, case-insensitive order for sorting.
 */
using System;
using System.Collections.Generic;

namespace Ralmeno.AgentSP2007
{
    public class UrlDescCompare : IComparer<String>
    {
        #region IComparer<string> 成员

        int IComparer<String>.Compare(String x, String y)
        {
            if (String.Compare(x, y, true) > 0)
            {
                return -1;
            }
            else if (String.Compare(x, y, true) < 0)
            {
                return 1;
            }
            else
            {
                return 0;
            }
        }

        #endregion
    }
}

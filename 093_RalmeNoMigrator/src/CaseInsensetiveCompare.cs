using System.Collections.Generic;

namespace RalmeNo.Migrator
{
    /// <summary>
    /// Orders folder paths as strings with case ignored, so two paths that differ only in case are one key.
    /// </summary>
    public class CaseInsensetiveCompare : IComparer<string>
    {
        public int Compare(string x, string y)
        {
            return string.Compare(x, y, true);
        }
    }
}

// Stands in for Excel's Hyperlinks collection, indexed from 1 as in Excel.
using System.Collections.Generic;

namespace Microsoft.Office.Interop.Excel
{
    public class Hyperlinks
    {
        internal readonly List<Hyperlink> Links = new List<Hyperlink>();

        public int Count
        {
            get { return Links.Count; }
        }

        public Hyperlink this[object Index]
        {
            get { return Links[(int)Index - 1]; }
        }
    }
}

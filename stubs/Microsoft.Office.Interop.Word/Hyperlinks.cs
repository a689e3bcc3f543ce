// Stands in for Word's Hyperlinks collection, indexed from 1 as in Word.
using System.Collections.Generic;

namespace Microsoft.Office.Interop.Word
{
    public class Hyperlinks
    {
        internal readonly List<Hyperlink> Links = new List<Hyperlink>();

        public int Count
        {
            get { return Links.Count; }
        }

        public Hyperlink Item(ref object Index)
        {
            return Links[(int)Index - 1];
        }
    }
}

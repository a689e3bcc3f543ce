// Stands in for an Excel hyperlink. Type 0 (msoHyperlinkRange) is a link in a cell, the only kind a
// plain text workbook holds.
namespace Microsoft.Office.Interop.Excel
{
    public class Hyperlink
    {
        public string Address { get; set; }
        public string TextToDisplay { get; set; }

        public int Type
        {
            get { return 0; }
        }
    }
}

// Stands in for Excel's Sheets collection: the worksheets of a workbook.
using System.Collections.Generic;

namespace Microsoft.Office.Interop.Excel
{
    public class Sheets : List<Worksheet>
    {
    }
}

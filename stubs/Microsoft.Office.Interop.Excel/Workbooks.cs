// Stands in for Excel's Workbooks collection: opens a workbook from its file and makes it active.
namespace Microsoft.Office.Interop.Excel
{
    public class Workbooks
    {
        internal Workbook Active;

        public Workbook _Open(string Filename, object UpdateLinks, object ReadOnly, object Format, object Password,
            object WriteResPassword, object IgnoreReadOnlyRecommended, object Origin, object Delimiter, object Editable,
            object Notify, object Converter, object AddToMru)
        {
            Active = new Workbook(Filename);
            return Active;
        }
    }
}

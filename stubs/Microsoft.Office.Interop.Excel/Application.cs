// Stands in for Microsoft Excel's interop (Microsoft.Office.Interop.Excel.dll): the application object
// the URL tool opens workbooks with. No Excel runs; a workbook is a plain text file (see Workbook).
namespace Microsoft.Office.Interop.Excel
{
    public class Application
    {
        public bool Visible { get; set; }
        public Windows Windows { get; } = new Windows();
        public Workbooks Workbooks { get; } = new Workbooks();

        // The sheets of the active workbook, the one opened last.
        public Sheets Sheets
        {
            get { return Workbooks.Active == null ? new Sheets() : Workbooks.Active.Worksheets; }
        }

        public void Quit()
        {
            Workbooks.Active = null;
        }
    }
}

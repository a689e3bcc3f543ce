// Stands in for an Excel worksheet: only its hyperlinks.
namespace Microsoft.Office.Interop.Excel
{
    public class Worksheet
    {
        public Hyperlinks Hyperlinks { get; } = new Hyperlinks();
    }
}

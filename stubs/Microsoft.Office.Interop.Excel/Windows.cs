// Stands in for Excel's Windows collection: a hidden application shows no window.
namespace Microsoft.Office.Interop.Excel
{
    public class Windows
    {
        public int Count
        {
            get { return 0; }
        }
    }
}

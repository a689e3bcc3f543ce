// Stands in for Word's application class, which the tool creates when no Word is running.
namespace Microsoft.Office.Interop.Word
{
    public class ApplicationClass : Application
    {
        public Documents Documents { get; } = new Documents();
        public Windows Windows { get; } = new Windows();

        public void Quit(ref object SaveChanges, ref object OriginalFormat, ref object RouteDocument)
        {
        }
    }
}

// Stands in for Word's Windows collection: the application is never shown, so it has no window.
namespace Microsoft.Office.Interop.Word
{
    public class Windows
    {
        public int Count
        {
            get { return 0; }
        }
    }
}

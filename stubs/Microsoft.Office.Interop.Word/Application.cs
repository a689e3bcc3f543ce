// Stands in for Microsoft Word's interop (Microsoft.Office.Interop.Word.dll): the application the URL
// tool opens documents with. No Word runs; a document is a plain text file (see Document).
namespace Microsoft.Office.Interop.Word
{
    public interface Application
    {
        Documents Documents { get; }
        Windows Windows { get; }
        void Quit(ref object SaveChanges, ref object OriginalFormat, ref object RouteDocument);
    }
}

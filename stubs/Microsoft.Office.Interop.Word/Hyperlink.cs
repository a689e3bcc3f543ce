// Stands in for a Word hyperlink: its address and the text it shows.
namespace Microsoft.Office.Interop.Word
{
    public class Hyperlink
    {
        public string Address { get; set; }
        public string TextToDisplay { get; set; }
    }
}

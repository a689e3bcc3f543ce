// Stands in for a Word document. Its file is plain text: each line is a hyperlink, its address and,
// after a tab, the text it shows. Save writes the links back to the file.
using System.IO;
using System.Linq;

namespace Microsoft.Office.Interop.Word
{
    public class Document
    {
        readonly string mFileName;

        internal Document(string fileName)
        {
            mFileName = fileName;
            foreach (string line in File.ReadAllLines(fileName).Where(l => l.Length > 0))
            {
                string[] parts = line.Split('\t');
                Hyperlinks.Links.Add(new Hyperlink { Address = parts[0], TextToDisplay = parts.Length > 1 ? parts[1] : parts[0] });
            }
        }

        public Hyperlinks Hyperlinks { get; } = new Hyperlinks();

        public void Save()
        {
            File.WriteAllLines(mFileName, Hyperlinks.Links.Select(h => h.Address + "\t" + h.TextToDisplay));
        }

        // Closes without saving; the changes are kept only when SaveChanges is true.
        public void Close(ref object SaveChanges, ref object OriginalFormat, ref object RouteDocument)
        {
            if (SaveChanges is bool && (bool)SaveChanges)
            {
                Save();
            }
        }
    }
}

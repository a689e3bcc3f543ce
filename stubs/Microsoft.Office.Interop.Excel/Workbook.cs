// Stands in for an Excel workbook. Its file is plain text with one sheet: each line is a hyperlink,
// its address and, after a tab, the text it shows. Save writes the links back to the file.
using System.IO;
using System.Linq;

namespace Microsoft.Office.Interop.Excel
{
    public class Workbook
    {
        readonly string mFileName;

        internal Workbook(string fileName)
        {
            mFileName = fileName;
            Worksheet sheet = new Worksheet();
            foreach (string line in File.ReadAllLines(fileName).Where(l => l.Length > 0))
            {
                string[] parts = line.Split('\t');
                sheet.Hyperlinks.Links.Add(new Hyperlink { Address = parts[0], TextToDisplay = parts.Length > 1 ? parts[1] : parts[0] });
            }
            Worksheets.Add(sheet);
        }

        public Sheets Worksheets { get; } = new Sheets();

        public void Save()
        {
            File.WriteAllLines(mFileName, Worksheets.SelectMany(s => s.Hyperlinks.Links).Select(h => h.Address + "\t" + h.TextToDisplay));
        }

        // Closes without saving; the changes are kept only when SaveChanges is true.
        public void Close(object SaveChanges, object Filename, object RouteWorkbook)
        {
            if (SaveChanges is bool && (bool)SaveChanges)
            {
                Save();
            }
        }
    }
}

using System;
using System.Collections;
using System.IO;
using System.Threading;

namespace ImportUserProfiles
{
    /// <summary>
    /// Runs ImportUP.StartImport with its arguments in their order (the accounts joined by ';') and
    /// waits for the result the import writes beside the library when it ends (tempresult.txt).
    /// </summary>
    static class Program
    {
        static int Main(string[] args)
        {
            if (args.Length != 8)
            {
                Console.WriteLine("Usage: ImportUserProfiles.exe BackupXml DestinationWebAppUrl Account[;Account...] SourceWebAppUrl MapDomains OldDomain NewDomain OverWrite");
                return 1;
            }
            string result = Path.Combine(Path.GetDirectoryName(typeof(ImportUP).Assembly.Location), "tempresult.txt");
            File.Delete(result);
            new ImportUP().StartImport(args[0], args[1], new ArrayList(args[2].Split(';')), args[3], bool.Parse(args[4]), args[5], args[6], bool.Parse(args[7]));
            string text = null;
            while (string.IsNullOrEmpty(text))
            {
                Thread.Sleep(200);
                try
                {
                    text = File.ReadAllText(result);
                }
                catch (IOException)
                {
                    // Not written yet.
                }
            }
            Console.WriteLine(text);
            return text == "Completed" ? 0 : 1;
        }
    }
}

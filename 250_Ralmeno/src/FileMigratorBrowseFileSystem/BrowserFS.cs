/*
 * Declares a class holding a static EvtaBex field and a public host string.
 */
using Ralmeno.Common;

namespace FileMigratorBrowseFileSystem
{
    [AveVersion(@"$Revision: 104248 $")]
    public class BrowserFS
    {
        private static EvtaBex mLog;

        public string host;
    }
}

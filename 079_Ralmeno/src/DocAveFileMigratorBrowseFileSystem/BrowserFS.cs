/*
 * Holds a shared log instance and a public host string, and declares no methods.
 */
using Ralmeno.Common;

namespace DocAveFileMigratorBrowseFileSystem
{
    [AveVersion("$Revision: 104264 $")]
    public class BrowserFS
    {
        #region "Parameters"
        private static EvtaBex mLog = EvtaBex.Instance;

        #region "Public"
        public string host;
        #endregion

        #endregion
    }
}

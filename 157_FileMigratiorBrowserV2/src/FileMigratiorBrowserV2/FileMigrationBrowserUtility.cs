using System.Data.Common;
using System.Data.SqlClient;
using Microsoft.Win32;

using Ralmeno.Common;

namespace FileMigratiorBrowserV2
{
    class FileMigrationBrowserUtility
    {
        /// <summary>
        /// Static, so every instance of this class shares one logger.
        /// </summary>
        private static EvtaBex mLog;
    }
}

using System.Data.Common;
using System.Data.SqlClient;
using FileMigrator.UI;
using Microsoft.Win32;

using Ralmeno.Framework;
using Ralmeno.Common;
using Ralmeno.Common.Cryptography;
using Ralmeno.Common.Enum;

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

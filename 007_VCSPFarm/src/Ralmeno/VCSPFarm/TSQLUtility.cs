/*
 * Static timeouts, an application name, a log, one shared command and a quit flag for T-SQL work.
 */
using System.Data.Common;
using System.Data.SqlClient;

using Ralmeno.Common;

namespace Ralmeno.VCSPFarm
{
    [AveVersion(@"$Revision: 106654 $")]
    public class TSQLUtility
    {
        /// <summary>
        /// Counted in seconds, 2592000 is 30 days and 3600 is one hour.
        /// </summary>
        private const int commandOutTime = 2592000;
        private const int smallCommandOutTime = 3600;

        public const string connApplicationName = "Windows SharePoint Services";

        private static EvtaBex mLog;

        private static SqlCommand sqlCmd = null;

        private static bool mIsQuit = false;

    }
}

/*
 * Holds a static logger and two command timeouts, a long one and a short one, for T-SQL helpers.
 */
using System.Data.SqlClient;
using Ralmeno.Common;
using System.IO.Compression;
using Microsoft.Win32;

namespace Ralmeno.SPDRHA.SPDRHAUtility
{
    [AveVersion("$Revision: 105177 $")]
    public class HATSQLUtility
    {
        /// <summary>
        /// Evaluates to 2,592,000.
        /// </summary>
        const int commandOutTime = 30 * 24 * 3600;//1个月
        const int smallCommandOutTime = 1 * 3600;//1个小时
        private static EvtaBex mLog;
    }
}

/*
 * Extends FMReport with counters for the total number of files and the number calculated so far,
 * both starting at zero, and a slot for a progress-sending thread.
 */
using System.Threading;
using System.Timers;
using DocAveFileMigratorCommon;
using Ralmeno.Common;
using Ralmeno.AgentFileMigrator;

namespace DocAveFileMigratorCommon
{
    [AveVersion("$Revision: 109906 $")]
    public class ExcelFileMigratorReport : FMReport
    {
        #region Fields

        public int mTotalFileNum = 0;
        public int mCurrentCaculateNum = 0;
        public System.Threading.Thread mSendProgressThread = null;

        #endregion
    }
}

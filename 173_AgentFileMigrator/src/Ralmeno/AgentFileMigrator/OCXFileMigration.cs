using Ralmeno.Common;

namespace Ralmeno.AgentFileMigrator
{
    [AveVersion("$Revision: 110659 $")]
    public class OCXFileMigration
    {
        #region 变量
        /// <summary>
        /// Static, so one logger is shared by every OCXFileMigration instance.
        /// </summary>
        public static EvtaBex mLog;
        #endregion
    }
}

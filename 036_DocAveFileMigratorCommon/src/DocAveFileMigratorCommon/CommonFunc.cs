/*
 * Holds a static log and a static agent type that every caller in the process shares.
 */
using System.Net.Sockets;
using Ralmeno.AgentFileMigrator;
using CommonUtility;
using Ralmeno.Common;

namespace DocAveFileMigratorCommon
{
    [AveVersion("$Revision: 113886 $")]
    public class CommonFunc
    {
        #region Set Log
        private static EvtaBex mLog;
        public static int AGENTTYPE;
        #endregion
    }
}

/*
 * Holds separate host and port arrays for a group sender; AGENTTYPE is static and shared.
 */
using DocAveFileMigratorCommon;
using Ralmeno.Common;

namespace Ralmeno.AgentFileMigrator
{
    [AveVersion("$Revision: 104264 $")]
    public class GroupFileSender
    {
        #region Fields

        private EvtaBex mLog;

        public static int AGENTTYPE;
        private string[] mHost;
        private int[] mPort;

        #endregion
    }
}

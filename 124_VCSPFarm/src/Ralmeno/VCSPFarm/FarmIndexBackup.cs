/*
 * Holds static state for a farm index backup: a shared logger, a null configuration, and a flag
 * that starts false.
 */
using Ralmeno.CommonUtility;
using Ralmeno.DocAve.Platform.Common;
using Ralmeno.DocAve.Platform.Messages;
using Ralmeno.Common;

namespace Ralmeno.VCSPFarm
{
    public class FarmIndexBackup
    {
        private static EvtaBex mLog = EvtaBex.getInstance();
        private static IndexBackupConfig mConfig = null;

        private static bool KillKeepAliveThred = false;
    }
}

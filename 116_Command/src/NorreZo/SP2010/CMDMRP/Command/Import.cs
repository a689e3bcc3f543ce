/*
 * Sets up the command-side secondary-process types. CMSecondaryProcess and DMSecondaryProcess
 * derive from CommandSecondaryProcessBase, which extends CommandExecuteBase, and
 * SecondaryRequestProcessor holds one Request. Each class declares its own private static mLog, so
 * subclasses do not reach the base's logger.
 */
namespace NorreZo.SP2010.CMDMRP.Command
{
    public class CMSecondaryProcess : CommandSecondaryProcessBase
    {
        private static Ralmeno.Common.EvtaBex mLog;
    }

    public class CommandSecondaryProcessBase : NorreZo.SP2010.CMDMRP.Common.CommandExecuteBase
    {
        #region Fields
        private static Ralmeno.Common.EvtaBex mLog;
        #endregion Fields
    }

    public class DMSecondaryProcess : CommandSecondaryProcessBase
    {
        #region Fields
        private static Ralmeno.Common.EvtaBex mLog;
        #endregion Fields
    }

    public class SecondaryRequestProcessor
    {
        #region Fields
        private static Ralmeno.Common.EvtaBex mLog;
        private NorreZo.SP2010.CMDMRP.Common.Request mRequest;
        #endregion Fields
    }
}

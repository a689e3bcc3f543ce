/*
 * Concrete primary command process that adds only its own static logger, bound to the common
 * command-task log file.
 */
using NorreZo.SP2010.CMDMRP.Common;
using Ralmeno.Common;
using NorreZo.SP2010.CMDMRP.Common.CommonConfigData;
using NorreZo.SP2010.CMDMRP.Common.ContentManagerCommonUtility;

namespace NorreZo.SP2010.CMDMRP.Command
{
    public class CMPrimaryProcess:CommandPrimaryProcessBase
    {
        private static EvtaBex mLog = EvtaBex.GetLogger(CodedUISystem.CommandTaskInstance.CommonLogFileName);
    }
}

/*
 * Design manager variant of the primary command process; like CMPrimaryProcess, it declares only
 * its own static logger on the common log file.
 */
using Ralmeno.Global.GlobalCommonLanguage;
using NorreZo.SP2010.CMDMRP.Common.CommonConfigData;
using NorreZo.SP2010.CMDMRP.Common;
using Ralmeno.Common;
using NorreZo.SP2010.CMDMRP.Common.ContentManagerCommonUtility;
using System.Security;

namespace NorreZo.SP2010.CMDMRP.Command
{
    public class DesignManagerProcess : CommandPrimaryProcessBase
    {
        private static EvtaBex mLog = EvtaBex.GetLogger(CodedUISystem.CommandTaskInstance.CommonLogFileName);
    }
}

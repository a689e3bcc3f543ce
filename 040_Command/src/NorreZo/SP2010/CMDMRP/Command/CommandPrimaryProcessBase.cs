/*
 * Base class for primary command processes. It extends CommandExecuteBase with a static logger on
 * the common command-task log file and a per-instance IMappingManager field.
 */
using Ralmeno.Global.GlobalCommonLanguage;
using Ralmeno.Common;
using NorreZo.SP2010.CMDMRP.Common;
using NorreZo.SP2010.CMDMRP.Common.LogicalControlInterface;
using NorreZo._Global.GlobalCommon.ExceptionCodec;
using ICSharpCode.SharpZipLib.Zip;
using log4net.Config;
using ICSharpCode.SharpZipLib;

namespace NorreZo.SP2010.CMDMRP.Command
{
    public class CommandPrimaryProcessBase : CommandExecuteBase
    {
        private static EvtaBex mLog = EvtaBex.GetLogger(CodedUISystem.CommandTaskInstance.CommonLogFileName);
        private IMappingManager mCurHandleInterface;
    }
}

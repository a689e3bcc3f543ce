/*
 * Declares the DPM browse types. These are command and script name constants, message and node
 * type enums, the browser's fields, and a PowerShell executor that keeps a runspace, a pipeline
 * and a command list. Each command's result is gathered in DPMResult, which holds the command
 * text, the output objects and the errors.
 */
namespace Ralmeno.VCSPFarm
{
    using System;
    using System.Collections.Generic;
    using System.Collections.ObjectModel;
    using System.Management.Automation;
    using System.Management.Automation.Runspaces;
    using Ralmeno.Common;

    public class DPMConst
    {
        public const string CMD_GETDPMTREE = "GetDPMTree";
        public const string CMD_RESTOREDPMRECOVERYITEM = "";
        public const string DPMPSSNAPINTYPE = "Microsoft.DataProtectionManager.PowerShell";
        public const string DPMSCRIPTFILENAME = "RestoreScript.ps1";
    }

    /// <summary>
    /// Only the first member is set explicitly, so the values are TestDPMServer 1,
    /// BrowseProtectionGroup 2, BrowseDataSource 3, BrowseRecoveryNode 4 and None 5.
    /// </summary>
    public enum DPMMessageType
    {
        TestDPMServer = 1,
        BrowseProtectionGroup,
        BrowseDataSource,
        BrowseRecoveryNode,
        None
    }

    /// <summary>
    /// The values run from 0 to 3 in order from server to recovery item, one level per step of the
    /// DPM tree.
    /// </summary>
    public enum DPMNodeType
    {
        DPMServer,
        DPMProtectionGroup,
        DPMDataSource,
        DPMRecoveryItem
    }

    internal partial class DPMBackupBrowser : IBrowseProcess, IDisposable
    {
        private string DPMBrowseResultFilePath;
        private string DPMScriptContent;
        private string DPMScriptFile;
        private DPMPowerShellExecutor DPMPSExecutor;
        private string message;
        private EvtaBex mlog;
        private AveMQClient mqClient;
        private string returnMsg;
        private string sessionId;
        /// <summary>
        /// This one instance is static, so every browser instance uses the same crypto object.
        /// </summary>
        private static AveCrypto cryptopass = new AveCrypto();
    }

    public partial class DPMPowerShellExecutor : IDisposable
    {
        private static EvtaBex mLog;
        private List<Command> mCommandTemp;
        private Pipeline mPipeLine;
        private DPMResult mResult;
        private Runspace mRunspace;
        public List<Command> DPMCommand;
        /// <summary>
        /// The lock object and the executor instance are static, so all code in the process shares
        /// them.
        /// </summary>
        private static object SyncObj = new object();
        private static DPMPowerShellExecutor DPMPowerShellExecutorInstance;
    }

    /// <summary>
    /// ErrorObjs holds error objects from the command, and RuntimeErrMsg holds a single message
    /// string.
    /// </summary>
    public class DPMResult
    {
        public string CmdStr;
        public Collection<PSObject> ResultObjs;
        public Collection<object> ErrorObjs;
        public string RuntimeErrMsg;
    }
}

/*
 * Declares the constants, message kinds, node kinds and result holder used to run DPM PowerShell
 * commands, plus the fields of a disposable executor. The executor keeps one runspace and
 * pipeline, two command lists and a DPMResult, which gathers a command string, PowerShell output
 * objects, error objects and a runtime error message. A static instance field and a static lock
 * object are shared by all executors.
 */
using System;
using System.Collections.Generic;
using Ralmeno.Common;
using System.Management.Automation.Runspaces;
using System.Management.Automation;
using System.Collections.ObjectModel;
using System.Data.SqlClient;
using System.ServiceModel;
using System.ServiceModel.Description;
using System.Xml.Serialization;

namespace Ralmeno.VCSPFarm
{
    public class DPMConst
    {
        public const string CMD_GETDPMTREE = "GetDPMTree";
        public const string CMD_RESTOREDPMRECOVERYITEM = "";
        public const string DPMPSSNAPINTYPE = "Microsoft.DataProtectionManager.PowerShell";
        public const string DPMSCRIPTFILENAME = "RestoreScript.ps1";
    }

    /// <summary>
    /// Numbering starts at 1 with None at 5, so default(DPMMessageType) is 0 and matches no named
    /// member.
    /// </summary>
    public enum DPMMessageType
    {
        TestDPMServer = 1,
        BrowseProtectionGroup = 2,
        BrowseDataSource = 3,
        BrowseRecoveryNode = 4,
        None = 5
    }

    /// <summary>
    /// Ordered server, protection group, data source, recovery item; the default value 0 is
    /// DPMServer.
    /// </summary>
    public enum DPMNodeType
    {
        DPMServer = 0,
        DPMProtectionGroup = 1,
        DPMDataSource = 2,
        DPMRecoveryItem = 3
    }

    public class DPMResult
    {
        public string CmdStr;
        public Collection<PSObject> ResultObjs;
        public Collection<object> ErrorObjs;
        public string RuntimeErrMsg;
    }

    public partial class DPMPowerShellExecutor : IDisposable
    {
        private static EvtaBex mLog = EvtaBex.Instance;
        private Runspace mRunspace;
        private Pipeline mPipeLine;
        private List<Command> mCommandTemp = new List<Command>();
        private DPMResult mResult = new DPMResult();
        /// <summary>
        /// Static, so one lock object is shared across every executor instance.
        /// </summary>
        private static object SyncObj = new object();
        public List<Command> DPMCommand = new List<Command>();
        private static DPMPowerShellExecutor DPMPowerShellExecutorInstance = null;
    }
}

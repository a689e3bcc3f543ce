/*
 * Holds the per-session state of a DPM browse process: a message-queue client with its session id
 * and message, a logger, a crypto helper, a PowerShell executor, and the paths of a script file,
 * its content and a browse result file.
 */
using System.Data.SqlClient;
using System.Management.Automation.Runspaces;
using System.ServiceModel;
using System.ServiceModel.Description;
using System.ServiceModel.Channels;
using System.Net.Security;
using System.Security.Principal;
using System.Xml.Serialization;
using Ralmeno.Common;
using System.Data.Sql;
using System.Management;
using System.Management.Instrumentation;
using System.Management.Automation;
using System.ServiceProcess;
using System.DirectoryServices;
using System.Data.OleDb;
using System.Web;
using System.Web.Security;
using System.IO.Compression;
using MetaData;
using System.Web.Services.Description;

namespace Ralmeno.VCSPFarm
{
    partial class DPMBackupBrowser : IBrowseProcess
    {
        AveMQClient mqClient = null;
        string sessionId = null;
        string message = null;

        EvtaBex mlog = EvtaBex.Instance;

        string returnMsg;

        /// <summary>
        /// Static, so every DPMBackupBrowser in the process shares this one AveCrypto instance.
        /// </summary>
        static AveCrypto cryptopass = new AveCrypto();

        DPMPowerShellExecutor DPMPSExecutor = null;

        /// <summary>
        /// These three start as empty strings rather than null, so string calls on them before
        /// assignment do not throw.
        /// </summary>
        private string DPMScriptFile = string.Empty;
        private string DPMScriptContent = string.Empty;
        private string DPMBrowseResultFilePath = string.Empty;
    }
}

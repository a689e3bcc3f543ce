/*
 * Declares the state types for restoring search settings of a shared services provider. The worker
 * type holds the restore config, a message receiver, a summary and search-administration objects,
 * and the config type carries job paths, plan and agent info, and restore option flags. The
 * remaining types are a summary counter, a message processor and a job-stop monitor, shown here
 * only with their fields.
 */
using System.Collections;
using System.Data.SqlClient;

using Ralmeno.Common;
using Ralmeno.CommonUtility;
using Ralmeno.SPFarmAgent;
using Ralmeno.SPAdmin;
using Ralmeno.FileReceiver;
using System.Xml.XPath;
using Microsoft.Office.Server.Search.Administration;
using Microsoft.Office.Server.Search.Administration.Query;
using Microsoft.Office.Server.Search.Administration.SchemaPropertyMapping;

namespace Ralmeno.VCSPFarm
{
    #region AveSSPSettingsRestoreWorker
    class AveSSPSettingsRestoreWorker
    {
        public static EvtaBex mLog;

        private SSPSettingsRestoreConfig mConfig;
        private MessageReceiver mMessageReceiver;
        private bool KillJobProgressReportThread;
        private SSPSettingsSummary mSummary;

        /// <summary>
        /// Both start null and must be assigned before use.
        /// </summary>
        private Microsoft.Office.Server.Search.Administration.Content content = null;
        private Microsoft.Office.Server.Search.Administration.SearchService service = null;
        private Schema schema;
        /// <summary>
        /// Runs as a field initializer on every construction, before any constructor body, so an
        /// exception from GetContext fails construction.
        /// </summary>
        private SearchContext searchContext = SearchContext.GetContext("SSP");

        private int realTotalNode;

        /// <summary>
        /// Pairs a path string with an integer priority.
        /// </summary>
        struct crnode
        {
            public int priority;
            public string path;

        }
    }
    #endregion


    #region AveSSPSettingsRestroe
    class AveSSPSettingsRestroe
    {
        public static EvtaBex mLog;
    }
    #endregion


    #region SSPSettingsRestoreConfig
    public class SSPSettingsRestoreConfig
    {
        private EvtaBex mLog;

        public string SSPName;

       
        public string JobId;      
        public string WorkingDir;       
        public string TempDir;
        public string JobDir;


        public string PlanId;
 
        public string ControlAgentInfo;
        public string MediaServerInfo;
         
        public string RestorePlanInfo;


        public AgentInstallChecker AgentChecker;

        /// <summary>
        /// The restore option flags below all default to false unless set.
        /// </summary>
        public bool OverWrite;
        public bool DeleteCurURLofContentsource;
        public bool FullCrawlOption;
        public bool StartCompilation;
        public bool UseImportMethod;

        public bool SetManaProEnableTrue;

        public bool RestoreScopeAsSharedIfNotExist;

        public bool IsOutPlace;

        public string connString;
      
    }
    #endregion


    #region SSPSettingsSummaryNode
    /// <summary>
    /// Counter pair kept with its field names as they stand, and a new value starts at 0 and 0.
    /// </summary>
    internal struct SSPSettingsSummaryNode
    {
        public int tatal;
        public int failed;
    }
    #endregion

    #region SSPSettingsSummary
    class SSPSettingsSummary
    {
        /// <summary>
        /// A non-generic Hashtable stores keys and values as object, so struct values are boxed.
        /// Updating a counter stored here means casting it out, changing the copy and writing it
        /// back.
        /// </summary>
        public Hashtable table;
    }
    #endregion


    #region MemberMessageProcessor
    /// <summary>
    /// Implements IMessageProcessor, and only its log field is declared.
    /// </summary>
    class MemberMessageProcessor : IMessageProcessor
    {
        private EvtaBex mLog;


    }
    #endregion


    #region SSPSettingsRestoreJobStopMonitor
    public class SSPSettingsRestoreJobStopMonitor
    {
        private string m_JobFullPath;
        private int m_Pid;
        private EvtaBex mLog;
    }
    #endregion
}

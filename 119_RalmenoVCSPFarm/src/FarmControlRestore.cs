/*
 * Defines the farm control restore class with one static logger, and its settings class, a plain
 * holder of public fields for a restore job: directories, service and local message endpoints, a
 * local port pool, restore flags, XML texts describing agents, media, plan, catalog, paths and
 * staging, an agent install checker and out-of-place service parameters.
 */
using System.Collections.Generic;
using Microsoft.SharePoint;
using Microsoft.SharePoint.Administration;
using Ralmeno.VCSPCommon.Xml;
using Ralmeno.VCSPCommon.Data;
using Ralmeno.VCSPCommon.MOSSStorage;
using Ralmeno.VCSPCommon.MOSSConfigManager;
using Ralmeno.VCSPCommon.Commonclass;
using Ralmeno.VCSPCommon.Util;
using Ralmeno.VCSPMOSS;
using System.Xml.XPath;
using Ralmeno.VCSPCommon.Data.MediaTree;
using Ralmeno.VCSPMOSS.Servicebase;
using Ralmeno.VCSPMOSS.Util;
using Ralmeno.VCSPMOSS.Xml;
using Ralmeno.VCSPRemote;
using Launcher;
using Ralmeno.VCSPMOSS.ConfigManager;
using Ralmeno.PerformanceMonitor;
using System.Runtime;
using Microsoft.Win32;
using Microsoft.Web.Management.Server;
using Ralmeno.VCSPMOSS.WinClass.Service;
using Ralmeno.VCSPMOSS.Common;
using Ralmeno.VCSPCommon.Session;
using Ralmeno.RemoteAgent;
using Microsoft.Office.InfoPath.Server.Administration;
using Microsoft.Office.Server.Search.Administration;
using Ralmeno.VCSPMOSS.Servicebase.Xml;
using Ralmeno.VCSPCommon.Config;
using Ralmeno.VCSPMOSS.Xml.Config.PluginsConfig;
using Ralmeno.VCSPMOSS.Xml.Restore.FrontEnd;
using Ralmeno.VCSPMOSS.Xml.Restore.ValidateResult;
using Ralmeno.VCSPMOSS.Xml.Restore.Plan;
using Ralmeno.VCSPFarm.Farm.ServiceRecovery;
using Ralmeno.VCSPMOSS.Data.MOSSMenu;
using Ralmeno.VCSPCommon.Common;
using Ralmeno.FarmService.Log;
using Ralmeno.VCSPMOSS.FarmConstants;
using Ralmeno.MOSSConfig;
using HiPerfTimer;
using Ralmeno.VCSPMOSS.Common.SqlStorage;
using System.Text.formatting;
using Ralmeno.VCSPCommonControl.Common.AgentChecker;
using Microsoft.Office.Server.Administration;
using Ralmeno.Common;

namespace Ralmeno.VCSPFarm
{
    public class FarmControlRestore
    {
        /// <summary>
        /// Static, so one logger is shared by every user of this class in the app domain; it stays
        /// null until some code assigns it.
        /// </summary>
        public static EvtaBex mLog;
    }

    /// <summary>
    /// No constructor or checks: unset fields keep C# defaults, so strings and lists are null,
    /// flags false and ports and timeout zero until a caller fills them in.
    /// </summary>
    public class FarmControlRestoreConfig
    {
        public EvtaBex mLog;

        public string JobId;

        public string TempDir;

        public string WorkingDir;

        public string JobDir;

        public string ServiceHost;

        public int ServicePort;

        public string LocalMessageHost;

        public int LocalMessagePort;

        /// <summary>
        /// Start and size of a local message port pool, kept apart from the single LocalMessagePort
        /// above.
        /// </summary>
        public int LocalMessagePortPoolStart;


        public int LocalMessagePortPoolSize;

        public bool AutomateFullFarmRestore;

        public string ControlAgentInfoXml;

        public string MediaServerInfoXml;

        public string RestorePlanInfoXml;

        public string FrontEndCatalogXml;

        public string JobPathInfoXml;

        public string StagingInfoXml;

        public AgentInstallChecker AgentChecker;

        public string ManualRestoreSspFileName;

        /// <summary>
        /// The manual SSP restore flag and its file name are independent fields; setting one does
        /// not set the other, and the same holds for the detach-database pair below.
        /// </summary>
        public bool ManualRestoreSsp;

        public int DeleteSspTimeOut;

        public string DetachDbBeforeRestoreFileName;

        public bool DetachDbBeforeRestore;

        public string logicalDriveId;

        public bool OutOfPlace;

        public string SourceControlHost;

        public bool mIsItemRestore;

        public List<string> SpaceUncheckAgents;

        public List<FarmServiceOutOfPlaceParameters> ServiceOutOfPlaceParameters;

        public string initErmsg;
    }
}

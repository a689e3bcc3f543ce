/*
 * Groups the settings for a restore run as public fields with no behaviour. They cover a job id;
 * temp, working and job directories; service and local message host/port pairs; a port pool start
 * and size; several XML strings; an AgentInstallChecker; and option flags. Every bool defaults to
 * false, DeleteSspTimeOut defaults to 15, and reference fields start as null.
 */
namespace Ralmeno.VCSPFarm
{
    using Ralmeno.Common;
    using System.Diagnostics.CodeAnalysis;
    using System.Xml.Serialization;
    using Ralmeno.VCSPFarm.Common;
    using System.Collections.Generic;
    using System.Management;
    using System.Data.SqlClient;

    [AveVersion("$Revision: 103708 $")]
    public class ControlRestoreConfig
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
        public int LocalMessagePortPoolStart;
        public int LocalMessagePortPoolSize;
        public string ControlAgentInfoXml;
        public string MediaServerInfoXml;
        public string RestorePlanInfoXml;
        public string FrontEndCatalogXml;
        public string JobPathInfoXml;
        public string StagingInfoXml;
        public AgentInstallChecker AgentChecker;
        public string ManualRestoreSspFileName;
        public bool ManualRestoreSsp = false;
        public int DeleteSspTimeOut = 15;
        public bool DeleteItemTempDB = false;
        public string PRItemResotreTempDatabase;
        public string DetachDbBeforeRestoreFileName;
        public bool DetachDbBeforeRestore = false;
        public string logicalDriveId;
        public bool OutOfPlace = false;
        public string SourceControlHost;
        public bool mIsItemRestore = false;
        /// <summary>
        /// The list is never created here, so any code that reads it or adds to it must assign it
        /// first.
        /// </summary>
        public List<string> SpaceUncheckAgents;
    }
}

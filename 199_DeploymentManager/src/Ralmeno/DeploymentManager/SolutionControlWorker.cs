/*
 * Declares state for a solution control worker and for a destination agent starter. Beyond its
 * logger, the worker holds a config, a bool, a static object, a static list of locale ids and a
 * stream writer. The starter holds a config, a directory data source and a host name.
 */
using System.Collections.Generic;

using System.Data.SqlClient;
using System.Data.OleDb;
using System.IO;
using System.Xml.XPath;

using Microsoft.SharePoint.Administration;


using Microsoft.SharePoint;//sp_site
using Microsoft.SharePoint.Client;

using Microsoft.SharePoint.Client.Utilities;
using Microsoft.SharePoint.Utilities;//sp_web

using Ralmeno.Security;

using Ralmeno.DeploymentManager;
using RalmeNo.Platform.BackUtility;
using RalmeNo.Platform.DBUtility;
using RalmeNo.Platform.OperationUtility;
using DocAve;

namespace Ralmeno.DeploymentManager
{
    public class SolutionControlWorker
    {
        SolutionControlConfig mConfig;     //所有的配置文件都放到这里面了

        /// <summary>
        /// Resolved by type and the name "File" when the class is first used; a failed resolve or
        /// cast surfaces as a type initialization error.
        /// </summary>
        public static EvtaBex mLog = (EvtaBex)EntLibContainer.Current.Resolve(typeof(EvtaBex), "File");

        bool KillJobProgressReportThread;

        static object SynRoot;


        public static List<uint> deploylcids;
        public StreamWriter RDMessage;
    }



    public class StartDestinationAgentThread
    {
        static EvtaBex mLog;

        public SolutionControlConfig mConfig;
        public DirectoryDataSource mDds;

        public string mHost;
    }
}

/*
 * Holds string result codes and per-instance state for activation work. Activation and
 * deactivation share values: "0" for failure, "1" for success and "21" for no site found. "22"
 * exists only on the activation side, for EBS being disabled. Two solution package names are fixed
 * as constants. Each instance also keeps flags for whether sites exist and whether EBS or RBS is
 * active, plus the current SPSolution, which starts null.
 */
using System.Management;
using System.Xml;
using Microsoft.SharePoint;
using Microsoft.SharePoint.Administration;
using Microsoft.SharePoint.Client;
using Microsoft.SharePoint.Client.Security;
using RalmeNo.FileShare;
using Ralmeno.Common;
using RalmeNo.DocAve.Connectors.SP2010.GUI.DataStore;
using RalmeNo.DocAve.Connector.ContentLibrary.GUI.DL.FSDL;

namespace RalmeNo.FileShare
{
    class InstallFeatureWorker
    {
        /// <summary>
        /// Because paired codes are equal, a result string alone cannot show whether it came from
        /// activation or deactivation.
        /// </summary>
        const string ACTIVE_FAILED = "0";
        const string DEACTIVE_FAILED = "0";
        const string ACTIVE_SUCCESS = "1";
        const string DEACTIVE_SUCCESS = "1";
        const string ACTIVE_FAILED_NO_SITE_FOUND = "21";
        const string DEACTIVE_FAILED_NO_SITE_FOUND = "21";
        const string ACTIVE_FAILED_EBS_DISABLED = "22";
        const string SITE_ACTIVE_FAILED = "0";
        const string SITE_DEACTIVE_FAILED = "0";
        const string SITE_ACTIVE_SUCCESS = "1";
        const string SITE_DEACTIVE_SUCCESS = "1";
        const string FSDLSOLUTIONNAME = "docave.sp2010.connector.contentlibrary.wsp";
        const string VDLSOLUTIONNAME = "docave.sp2010.connector.medialibrary.wsp";
        private static EvtaBex mLog = EvtaBex.CreateLog(@"InstallFeatureWorker.cs");
        public string mAgentType = "";
        public bool mIsInstall = false;
        public string mWebappUrl = "";
        private ConnectorWorkerConfig mConfig;

        private XmlDocument message;

        private bool mIsHasSites = false;
        private bool mIsEBSActived = false;
        private bool mIsRBSActived = false;
        private SPSolution mCurrentSolution = null;
    }

}

/*
 * Declares the state InstallFeatureWorker keeps for a SharePoint web application. This covers its
 * URL, an install flag, flags for whether sites exist and whether EBS is active, the current
 * SPSolution, and string result codes for activating and deactivating.
 */
using System.IO;
using System.Xml;


using Ralmeno.Common;
using Microsoft.SharePoint.Administration;


using System.Runtime.CompilerServices;

namespace RalmeNo.FileShare
{
    class InstallFeatureWorker
    {
        private static EvtaBex mLog = new EvtaBex(typeof(InstallFeatureWorker).FullName);
        public string mAgentType;
        public bool mIsInstall;
        /// <summary>
        /// Activate and deactivate share the same values, so "0" marks failure and "1" marks
        /// success for both. "21" is the no-site-found failure, and "22" is the EBS-disabled
        /// activate failure.
        /// </summary>
        private const string ACTIVE_FAILED = "0";
        private const string DEACTIVE_FAILED = "0";
        private const string ACTIVE_SUCCESS = "1";
        private const string DEACTIVE_SUCCESS = "1";
        private const string ACTIVE_FAILED_NO_SITE_FOUND = "21";
        private const string DEACTIVE_FAILED_NO_SITE_FOUND = "21";
        private const string ACTIVE_FAILED_EBS_DISABLED = "22";
        // The following constant string(s) are used to indicate activating or deactivating items at site level.
        private const string SITE_ACTIVE_FAILED = "0";
        private const string SITE_DEACTIVE_FAILED = "0";
        private const string SITE_ACTIVE_SUCCESS = "1";
        private const string SITE_DEACTIVE_SUCCESS = "1";
        /// <summary>
        /// File names of the two .wsp solution packages.
        /// </summary>
        private const string FSDLSOLUTIONNAME = "RalmeNoSPFileConnector.wsp";
        private const string VDLSOLUTIONNAME = "RalmeNoSPMediaConnector.wsp";

        private ConnectorWorkerConfig mConfig;
        private XmlDocument message;
        public string mWebappUrl;
        /// <summary>
        /// Both flags start false.
        /// </summary>
        private bool mIsHasSites = false;
        private bool mIsEBSActived = false;
        private SPSolution mCurrentSolution;
    }
}

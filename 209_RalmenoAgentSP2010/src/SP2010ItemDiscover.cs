namespace Ralmeno.AgentSP2010
{
    using System.Web;
    using System.Collections;
    using System.Windows.Forms;
    using System.Data.SqlClient;
    using System.Data.Common;
    using System.Xml.Schema;
    using System.Xml.Serialization;
    using System.IO;

    using Ralmeno.Common;
	
    using Microsoft.SharePoint;
    using Microsoft.SharePoint.Administration;
    using Ralmeno.Discovery;
    using Microsoft.SharePoint.Security;

    /// <summary>
    /// Perform the actual discovering process.
    /// </summary>
    [AveVersion(@"$Revision: 112856 $")]
    class SP2010ItemDiscover
    {
        /// <summary>
        /// Static, so one logger is shared by all instances.
        /// </summary>
        private static EvtaBex mLog;

        /// <summary>
        /// The working directory where the discover process will be performed.
        /// </summary>
        public static string mWorkingDir;

        /// <summary>
        /// The site collection where the discover process will get data from.
        /// </summary>
        public SP2007View mViewer;

        /// <summary>
        /// Sort of bookmark to record the end position of the words inserted into the result file.
        /// </summary>
        public int ioffset;

        /// <summary>
        /// Record information about job control file.
        /// </summary>
        private ContentTree mTree;

        /// <summary>
        /// Write data into the result file.
        /// </summary>
        private StreamWriter mDiscoverFile;

        private smartPlan mSmartPlan;
        /// <summary>
        /// A non-generic Stack returns entries as object, so readers must cast them.
        /// </summary>
        public Stack tempStack;
        private bool mSiteDiscover;
        private bool ignoreCase;
        private bool mArchiveDiscover;
        /// <summary>
        /// Static and public, so every instance shares one value and any code can change it.
        /// </summary>
        public static bool IsSiteorWeb;
        private StreamReader mContentFile;
        private string mLastLine;
        /// <summary>
        /// Static, so there is one worker reference for the whole process, not one per instance.
        /// </summary>
        private static SP2010ItemDiscover mWorker;
        private StreamWriter mReportWriter;
        private string mJobControlFile;
    }
}

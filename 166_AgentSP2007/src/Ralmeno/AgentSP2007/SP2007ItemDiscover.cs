/*
 * Holds the state of one item discovery pass. This covers a viewer, a content tree, writers for
 * the discover and report files, a content reader with its last read line, an archive rule with
 * case and mode flags, and a SQL connection and command. The logger, the working directory, the
 * site-or-web flag and mWorker are static, so every instance shares them.
 */
using System.IO;
using Microsoft.SharePoint.Administration;
using Microsoft.SharePoint;
using System.Data.SqlClient;
using System.Collections;
using Ralmeno.Common;
using Ralmeno.AgentDataService;
using Ralmeno.MPP;
using Ralmeno.Common.i18n;
using System.Security.Cryptography;
using System.Security.Cryptography.X509Certificates;
using System.Data.Common;
using Microsoft.SharePoint.Security;
using System.Collections.Generic;
using Microsoft.SharePoint.Utilities;
using Microsoft.SharePoint.Workflow;



namespace Ralmeno.AgentSP2007
{
    [AveVersion("$Revision: 123830 $")]
    class SP2007ItemDiscover
    {
        static EvtaBex mLog = EvtaBexFactory.GetLogger();
        public static string mWorkingDir = "";

        public SP2007View mViewer = null;
        public int ioffset = 0;

        ContentTree mTree = null;

        StreamWriter mDiscoverFile;
        bool mSiteDiscover = false;//New filter logic,only content not all the data.
        
        public Stack tempStack = new Stack();

        ArchiveRule mRule = null;        
        bool ignoreCase = false;
        bool mArchiveDiscover = false;
        bool mIsEndUserArchiver = false;

        SqlConnection mConn = null;
        SqlCommand mCmd = null;
        public static bool mIsSiteorWeb = false;

        StreamReader mContentFile = null;
        string mLastLine = "";

        StreamWriter mReportWriter = null;

        string mJobControlFile = "";

        /// <summary>
        /// Single static slot, shared by every SP2007ItemDiscover.
        /// </summary>
        static SP2007ItemDiscover mWorker = null;
    }
}

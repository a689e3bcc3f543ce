/*
 * Declares the state of ArchiveAuditDataSender: a backup indexer, a file sender, a SQL connection
 * and command, the SharePoint site with its id and URLs, and the shared config and report. It also
 * holds audit data with an event processor, a user hashtable and a tick count.
 */
using System;
using System.Collections;
using System.Data.SqlClient;
using System.Reflection;
using Ralmeno.Common;
using Ralmeno.FileTransfer;
using Microsoft.SharePoint;
using Microsoft.SharePoint.Administration;
using Microsoft.SharePoint.WebControls;
using Ralmeno.AgentFramework.Common;
using Ralmeno.Security.Cryptography;

namespace Ralmeno.AgentSP2007
{
    public class ArchiveAuditDataSender
    {
        /// <summary>
        /// As an instance initializer GetCurrentMethod returns the constructor, whose DeclaringType
        /// is still ArchiveAuditDataSender.
        /// </summary>
        private EvtaBex mLog = EvtaBex.GetInstance(MethodInfo.GetCurrentMethod().DeclaringType);
        private BackupIndexerUtility mIndexer;
        private IFileSender mFS;
        private SqlConnection mConn;
        private SqlCommand mCmd;
        private SPSite mSite;
        private ComArchBackupConfig mConfig;
        private ComArchBackupReport mReport;
        private string mWebAppUrl;
        private string mSiteRelatedUrl;
        private Guid mSiteId;
        private string mSiteUrl;
        private int mTotleProgress;
       
        private AuditorData mAuditorData;
        private EventDataProcessor mEventDataProcessor;
        private Hashtable mUserInfoHT;
        private long mAuditCurrentTicks;
    }
}

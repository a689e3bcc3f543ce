/*
 * Declares the state of AuditDataSender: a SharePoint site, audit data, a SQL connection, command,
 * reader and query, a user hashtable, config and report, an event processor and a file sender. It
 * also holds an optional customer time window with its check flag, and per-site URL and start-time
 * maps.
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
using System.Collections.Generic;

namespace Ralmeno.AgentSP2007
{
    [AveVersion("$Revision: 127736 $")]
    public class AuditDataSender
    {
        const int RETRYTIMES = 10;
        /// <summary>
        /// mMD5, mAuditorNodeBuffer, AuditStartTime and AuditEndTime are static, so all
        /// AuditDataSender instances in the process read and write the same lists and times.
        /// </summary>
        public static List<String> mMD5;
        private SPSite mSite;
        private AuditorData mAuditorData;
        private SqlConnection mConn;
        private SqlCommand mCmd;
        private SqlDataReader mReader;
        public static List<AuditorBufferNode> mAuditorNodeBuffer; 

        private string mQuery;
        private Guid mSiteId;
        private Hashtable UserInfoHT;

        private ComArchBackupConfig mConfig;

        private ComArchBackupReport mReport;

        private EventDataProcessor mEventDataProcessor;

        private IFileSender mFileSender;
        private bool checkCustomerTime;
        private DateTime customerStartTime;
        private DateTime customerEndTime;
        private string mPath;

        public static EvtaBex mLog = EvtaBex.GetInstance(MethodInfo.GetCurrentMethod().DeclaringType);

        public Dictionary<string, string> siteIDURL;

        public static DateTime AuditEndTime;

        public static DateTime AuditStartTime;

        private bool ContentDBIsAvailable;

        private Dictionary<string, long> listForSitesStartDateTime;

    }
}

/*
 * Carries the state for archiving one SharePoint content database. This covers identifiers for its
 * web application, farm, database, site and site pools, a SQL connection string, connection and
 * command, a header receiver, and running item, site and size counters.
 */
using System;
using System.Collections.Generic;
using Ralmeno.Common;
using Microsoft.SharePoint.Administration;
using Microsoft.SharePoint;
using System.Data.SqlClient;
using Ralmeno.FileTransfer;
using System.Security.Principal;
using System.Security.AccessControl;
using Ralmeno.AgentSP2010;
using Ralmeno.Wrapper.Common;
using System.IO.Compression;
using System.Runtime.CompilerServices;

namespace Ralmeno.Extender2010.Backup
{
    class AveRTContentDB
    {
        private EvtaBex mLog;
        private BackupConfig mConfig;
        private BackupReport mReport;
        private string mDBName;
        private string mWebAppUrl;
        private Guid mWebAppGuid;
        private string mFarmName;
        private string mFarmID;
        private Guid mDBGuid;
        private Guid mSiteId;
        private string mSiteUrl;
        private List<Guid> mCurrentDBPoolsId = null;
        private List<Guid> mSitesGuidCollection = null;
        private string mConnStr;
        private SqlConnection mConn;
        private SqlCommand mCmd;
        /// <summary>
        /// Static, so every AveRTContentDB instance in the process shares this one stream.
        /// </summary>
        private static ExtenderBackupStream mBackupStream;
        private RealTimeArchiveHeaderReceiver mHeaderReceiver;
        private int currentItemCount = 0;
        private int currentSiteCount = 0;
        private long siteSize = 0;
        private long contentDBSize = 0;
        /// <summary>
        /// Static readonly: it can be set only by an initializer or a static constructor, and is
        /// shared by all instances.
        /// </summary>
        private static readonly int BUFFER_SIZE;

    }
}

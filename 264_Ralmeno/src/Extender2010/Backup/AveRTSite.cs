/*
 * Carries the state for archiving one site collection. This covers its URL, GUID, web application
 * and farm, a SQL connection string, connection and command, a header receiver, XML headers for
 * the site and document files, and running item and size counters.
 */
using System;
using System.Xml;
using Microsoft.SharePoint.Administration;
using Microsoft.SharePoint;
using System.Data.SqlClient;
using Ralmeno.FileTransfer;
using Ralmeno.Common;
using System.Security.AccessControl;
using System.Security.Principal;
using Ralmeno.AgentSP2010;
using Ralmeno.Wrapper.Common;
using System.IO.Compression;
using System.Runtime.CompilerServices;

namespace Ralmeno.Extender2010.Backup
{
	class AveRTSite
	{
        private EvtaBex mLog;
        private BackupConfig mConfig;
        private BackupReport mReport;
        private string mSiteUrl;
        private string mWebAppUrl;
        private string mFarmName;
        private Guid mSiteGuid;
        private string mConnStr;
        private SqlConnection mConn;
        private SqlCommand mCmd;
        /// <summary>
        /// Static, like BUFFER_SIZE below, so all AveRTSite instances share one stream rather than
        /// each holding its own.
        /// </summary>
        private static ExtenderBackupStream mBackupStream;
        private int currentItemCount = 0;
        private long siteSize = 0;
        private RealTimeArchiveHeaderReceiver mHeaderReceiver;
        private XmlElement mSiteFileHeader;
        private XmlElement mDocFileHeader;
        private static readonly int BUFFER_SIZE;

    }
}

/*
 * Holds one site's working state: logger, configuration, report, site and web application URLs,
 * farm name, site GUID, connection string and connection wrapper, and a header receiver.
 * mBackupStream is static, so every instance shares one stream.
 */
using System;
using System.Security.Cryptography.X509Certificates;
using Ralmeno;
using Ralmeno.Common;
using Ralmeno.FileTransfer;
using System.Data.SqlClient;

using Microsoft.SharePoint.Administration;
using Microsoft.SharePoint;
using Microsoft.SharePoint.Utilities;


using System.Xml.XPath;
using System.Data.Common;


namespace Ralmeno.AgentSP2007
{
    internal class AveRTSite
    {
        #region Field
        EvtaBex mLog;
        BackupConfig mConfig;
        BackupReport mReport;
        string mSiteUrl;
        string mWebAppUrl;
        string mFarmName;
        Guid mSiteGuid;
        string mConnStr;
        AveSqlConnection mAveConn;

        static BackupStream mBackupStream = null;
        long siteSize = 0;
        RealTimeArchiveHeaderReceiver mHeaderReceiver = null;
        #endregion
    }
}

/*
 * Handles responses from the file sender as an IFileSenderResponseWorker. It keeps the SharePoint
 * site, content database GUID and SQL connection string, connection and command it needs, plus a
 * public isBusy flag with an isBusyLock object beside it.
 */
using System;
using Ralmeno.Wrapper.Common;
using Ralmeno.FileTransfer;
using Microsoft.SharePoint;
using Microsoft.SharePoint.Administration;
using System.Data.SqlClient;
using System.Security.AccessControl;
using Ralmeno.Common;
using System.Runtime.CompilerServices;

namespace Ralmeno.Extender2010.Backup
{
    class RealTimeArchiveHeaderReceiver : IFileSenderResponseWorker
    {
        private EvtaBex mLog;
        private BackupConfig mConfig;
        private SPSite mSite;
        private Guid mContentDBGuid;
        private string mConnStr;
        private SqlConnection mConn;
        private SqlCommand mCmd;
        private object isBusyLock= new object();

        public bool isBusy;
    }
}

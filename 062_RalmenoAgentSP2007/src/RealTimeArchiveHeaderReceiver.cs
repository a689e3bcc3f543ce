/*
 * Acts as an IFileSenderResponseWorker. It keeps an SPSite, a connection string with its
 * SqlConnection and SqlCommand, a SQL timeout constant, and a public isBusy flag next to a
 * separate lock object.
 */
using Ralmeno.Common;
using System.Management;
using Ralmeno.FileTransfer;
using System.Data.SqlClient;
using Microsoft.SharePoint;
using Microsoft.SharePoint.Administration;


namespace Ralmeno.AgentSP2007
{
    internal class RealTimeArchiveHeaderReceiver : IFileSenderResponseWorker
    {
        #region Private Field
        private EvtaBex mLog;
        private BackupConfig mConfig;
        private SPSite mSite;

        string mConnStr;
        SqlConnection mConn;
        SqlCommand mCmd;

        /// <summary>
        /// The time out is 1 hour.
        /// </summary>
        const int SQL_COMMAND_TIMEOUT = 3600;
#endregion

        public bool isBusy = false;

        object isBusyLock = new object();
    }
}

/*
 * Holds only an EvtaBex logger and the job's BackupConfig as fields, with no other state.
 */
using System.Security.Cryptography.X509Certificates;
using Ralmeno;
using Ralmeno.Common;
using Ralmeno.FileTransfer;
using Microsoft.SharePoint;
using System.Data.SqlClient;
using Microsoft.SharePoint.Administration;

namespace Ralmeno.AgentSP2007
{
    internal class AveRTWebApplication
    {
        #region Field
        EvtaBex mLog;
        BackupConfig mConfig;
        #endregion
    }
}

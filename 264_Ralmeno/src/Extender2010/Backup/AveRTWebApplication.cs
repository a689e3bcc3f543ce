using Microsoft.SharePoint.Administration;
using Microsoft.SharePoint;
using Ralmeno.Common;
using Ralmeno.Extender2010.Core.RealTimeArchive;
using Ralmeno.FileTransfer;
using Ralmeno.Extender2010.Core;
using System.Data.SqlClient;
using Ralmeno.Wrapper.Common;
using System.Runtime.CompilerServices;

namespace Ralmeno.Extender2010.Backup
{
    /// <summary>
    /// Holds only the logger and the job configuration.
    /// </summary>
    class AveRTWebApplication
	{
        private EvtaBex mLog;
        private BackupConfig mConfig;
	}
}

/*
 * Holds the logger and BackupConfig used when archiving a web application; the class keeps no
 * other state.
 */
using Microsoft.SharePoint.Administration;
using Microsoft.SharePoint;
using Ralmeno.Common;
using Ralmeno.FileTransfer;
using System.Data.SqlClient;
using Ralmeno.Wrapper.Common;
using System.Runtime.CompilerServices;

namespace Ralmeno.Extender2010.Backup
{
    class AveRTWebApplication
	{
        private EvtaBex mLog;
        private BackupConfig mConfig;
	}
}

/*
 * Holds static state for the farm index backup: a log, the job's IndexBackupConfig, and a
 * keep-alive thread stop flag that starts cleared.
 */
using Microsoft.SharePoint;
using Microsoft.SharePoint.Search;
using Microsoft.SharePoint.Administration;
using Microsoft.SharePoint.Search.Administration;
using Ralmeno.Common;
using Ralmeno.AveSPCommon;
using Ralmeno.VCSPFarm;
namespace Ralmeno.VCSPFarm
{
	[AveVersion("$Revision: 123874 $")] 
	public class AveSPFarm2007IndexBackup
	{
		static EvtaBex mLog;
		static IndexBackupConfig mConfig;
		static bool KillKeepAliveThred = false;
	}
}

/*
 * Holds class-wide static state: a logger, the backup configuration and a keep-alive stop flag.
 */
using System.Security;
using System.Management;
using Ralmeno.Common;
using Ralmeno.VCSPFarm;
using Microsoft.Win32.SafeHandles;

namespace Ralmeno.VCSPFarm
{
	[AveVersion("$Revision: 123877 $")]
	public class AveSPFarm2007DbBackup
	{
		#region Ralmeno.Common.EvtaBex mLog

		private static EvtaBex mLog;

		#endregion

		#region DbBackupConfig mConfig

		private static DbBackupConfig mConfig;

		#endregion

		#region KeepAliveThred

		/// <summary>
		/// As a static bool it stays false until assigned.
		/// </summary>
		private static bool KillKeepAliveThred;

		#endregion
	}
}

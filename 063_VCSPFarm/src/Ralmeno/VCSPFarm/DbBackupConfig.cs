/*
 * Plain public fields with no validation, so strings stay null, ports stay 0 and SessionId stays
 * Guid.Empty until a caller sets them.
 */
using System;
using Ralmeno.Common;

namespace Ralmeno.VCSPFarm
{
	/// <summary>
	/// Configuration of DbBackup.
	/// </summary>
	[AveVersion("$Revision: 103708 $")]
	internal class DbBackupConfig
	{
		private EvtaBex mLog;
		public string JobId;
		public string WorkingDir;
		public string JobDir;
		public string TempDir;
		public string DBDir;
		public Guid SessionId;

		public string ProxyHost;
		public int ProxyPort;
		public string TargetHost;
		public int TargetPort;

		public string DataMode;
	}
}

using System.Runtime.Serialization.Formatters.Binary;
using Ralmeno.Common;

namespace Ralmeno.VCSPFarm
{
	/// <summary>
	/// Holds the logger, config and message receiver for one control backup run.
	/// </summary>
	internal class ControlBackupWorker
	{
		private EvtaBex mLog;
		private FarmControlBackupConfig mConfig;
		private MessageReceiver mMessageReceiver;
		private bool KillJobProgressReportThread;
		private long mWaitingForMessageTimeout;
		/// <summary>
		/// true, do QW_Awebanalyticsservice for search application; false, not do this.
		/// </summary>
		private bool mDoDBForSearchApp;

	}
}

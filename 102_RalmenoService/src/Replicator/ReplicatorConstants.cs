namespace Ralmeno.Service.Replicator
{
	using System;

	/// <summary>
	/// Each process name is its binary name without .exe; for example,
	/// DocAve.SP2010.Replicator.Primary.exe runs as DocAve.SP2010.Replicator.Primary, the form
	/// Process.GetProcessesByName takes. The event handler is a .dll, so it has no process name.
	/// The identify strings follow yet another pattern, such as DocAveReplicatorDumpLoader_2010 for
	/// the offline binary. Success is 0 and failure -1, so test against these constants rather than
	/// for nonzero.
	/// </summary>
	internal class ReplicatorConstants
	{
		#region Return Code
		/// <summary>
		/// Replicator request success return code.
		/// </summary>
		public const int REPLICATOR_REQUEST_SUCCESS = 0;
		/// <summary>
		/// Replicator request failed return code.
		/// </summary>
		public const int REPLICATOR_REQUEST_FAILED = -1;
		#endregion

		#region Binary name in V2.1
		/// <summary>
		/// Replicator primary exe binary name of V2.1.
		/// </summary>
		public const String REPLICATOR_BINARY_PRIMARY_2010 = "DocAve.SP2010.Replicator.Primary.exe";
		/// <summary>
		/// Replicator secondary exe binary name of V2.1.
		/// </summary>
		public const String REPLICATOR_BINARY_SECONDARY_2010 = "DocAve.SP2010.Replicator.Secondary.exe";
		/// <summary>
		/// Replicator browser exe binary name of V2.1.
		/// </summary>
		public const String REPLICATOR_BINARY_BROWSER_2010 = "DocAve.SP2010.Replicator.Browser.exe";
		/// <summary>
		/// Replicator offline exe binary name of V2.1.
		/// </summary>
		public const String REPLICATOR_BINARY_OFFLINE_2010 = "DocAve.SP2010.Replicator.DumpLoader.exe";
		/// <summary>
		/// Replicator listener exe binary name of V2.1.
		/// </summary>
		public const String REPLICATOR_BINARY_LISTENER_2010 = "DocAve.SP2010.Replicator.Listener.exe";
		/// <summary>
		/// Replicator event handler binary name of V2.1.
		/// </summary>
		public const String REPLICATOR_BINARY_EVENT_HANDLER_2010 = "DocAve.SP2010.Replicator.Eventhandler.dll";
		#endregion

		#region Process name in V2.1
		/// <summary>
		/// Process name of replicator browser exe in v2.1
		/// </summary>
		public const String REPLICATOR_PROCESS_NAME_BROWSER_2010 = "DocAve.SP2010.Replicator.Browser";
		/// <summary>
		/// Process name of replicator primary exe in V2.1.
		/// </summary>
		public const String REPLICATOR_PROCESS_NAME_PRIMARY_2010 = "DocAve.SP2010.Replicator.Primary";
		/// <summary>
		/// Process name of replicator secondary exe in V2.1.
		/// </summary>
		public const String REPLICATOR_PROCESS_NAME_SECONDARY_2010 = "DocAve.SP2010.Replicator.Secondary";
		/// <summary>
		/// Process name of replicator offline exe in V2.1.
		/// </summary>
		public const String REPLICATOR_PROCESS_NAME_OFFLINE_2010 = "DocAve.SP2010.Replicator.DumpLoader";
		/// <summary>
		/// Process name of replicator listener exe in V2.1.
		/// </summary>
		public const String REPLICATOR_PROCESS_NAME_LISTENER_2010 = "DocAve.SP2010.Replicator.Listener";
		#endregion

		#region Identify in V2.1.
		/// <summary>
		/// Replicator listener identify in V2.1
		/// </summary>
		public const String REPLICATOR_IDENTIFY_LISTENER_2010 = "DocAveReplicatorListener_2010";
		/// <summary>
		/// Replicator primary identify in V2.1
		/// </summary>
		public const String REPLICATOR_IDENTIFY_PRIMARY_2010 = "DocAveReplicatorPrimary_2010";
		/// <summary>
		/// Replicator secondary identify in V2.1
		/// </summary>
		public const String REPLICATOR_IDENTIFY_SECONDARY_2010 = "DocAveReplicatorSecondary_2010";
		/// <summary>
		/// Replicator offline identify in V2.1
		/// </summary>
		public const String REPLICATOR_IDENTIFY_OFFLINE_2010 = "DocAveReplicatorDumpLoader_2010";
		/// <summary>
		/// Replicator browser common agent identify in V2.1
		/// </summary>
		public const String REPLICATOR_IDENTIFY_BROWSER_COMMON_2010 = "Replicator2010BrowserAgentDLL";
		/// <summary>
		/// Replicator browser recycle bin agent identify in V2.1
		/// </summary>
		public const String REPLICATOR_IDENTIFY_BROWSER_2010 = "Replicator2010Browser";
		#endregion
	}
}

/*
 * Shared constants for the SharePoint 2010 replicator: a license type, a request type value, an
 * import wait, a hidden-list mask, request result codes, and the binary file names, process names
 * and identity strings of each component.
 */
namespace Ralmeno.Replicator2010
{
	/// <summary>
	/// All members are const, so their values are compiled into every assembly that uses them;
	/// changing one means rebuilding those callers, not just this one.
	/// </summary>
	public class ReplicatorConstance
	{
		/// <summary>
		/// Agent license type
		/// </summary>
		public const int AGENTTYPE = 0x10000000;

		/// <summary>
		/// When the value of Agent request global mapping
		/// </summary>
		public const int REQUEST_GLOBAL_SETTINGS_TYPE = 153;

		/// <summary>
		/// Update the global mapping process waiting time, in seconds
		/// </summary>
		public const int IMPORTTIMEOUTMINUTE = 30;

		/// <summary>
		/// Mask flag marking whether the list is hidden
		/// </summary>
		public const long LIST_HIDDEN_MASK_FALG = 0x100;

		/// <summary>
		/// Request result codes: 0 means success and -1 means failure.
		/// </summary>
		public const int REPLICATOR_REQUEST_SUCCESS = 0;
		public const int REPLICATOR_REQUEST_FAILED = -1;

        /// <summary>
        /// SP2010 binary name
        /// </summary>
        public const string REPLICATOR_BINARY_PRIMARY_2010 = "NorreZo.SP2010.Replicator.Primary.exe";
        /// <summary>
        /// Executable names of the secondary, browser, dump-loader, listener and tool components,
        /// plus the event handler library, which is the only one ending in .dll.
        /// </summary>
        public const string REPLICATOR_BINARY_SECONDARY_2010 = "NorreZo.SP2010.Replicator.Secondary.exe";
        public const string REPLICATOR_BINARY_BROWSER_2010 = "NorreZo.SP2010.Replicator.Browser.exe";
        public const string REPLICATOR_BINARY_OFFLINE_2010 = "NorreZo.SP2010.Replicator.DumpLoader.exe";
        public const string REPLICATOR_BINARY_LISTENER_2010 = "NorreZo.SP2010.Replicator.Listener.exe";
        public const string REPLICATOR_BINARY_EVENT_HANDLER_2010 = "NorreZo.SP2010.Replicator.Eventhandler.dll";
        public const string REPLICATOR_BINARY_TOOL_2010 = "NorreZo.SP2010.Replicator.Tool.exe";
        /// <summary>
        /// Each process name below is the matching binary name without its .exe extension; for
        /// example, the primary binary name with ".exe" removed gives
        /// REPLICATOR_PROCESS_NAME_PRIMARY_2010. Keep the two in step when renaming a binary.
        /// </summary>
        public const string REPLICATOR_PROCESS_NAME_BROWSER_2010 = "NorreZo.SP2010.Replicator.Browser";
        public const string REPLICATOR_PROCESS_NAME_PRIMARY_2010 = "NorreZo.SP2010.Replicator.Primary";
        public const string REPLICATOR_PROCESS_NAME_SECONDARY_2010 = "NorreZo.SP2010.Replicator.Secondary";
        public const string REPLICATOR_PROCESS_NAME_OFFLINE_2010 = "NorreZo.SP2010.Replicator.DumpLoader";
        public const string REPLICATOR_PROCESS_NAME_LISTENER_2010 = "NorreZo.SP2010.Replicator.Listener";
        public const string REPLICATOR_PROCESS_NAME_TOOL_2010 = "NorreZo.SP2010.Replicator.Tool";
        /// <summary>
        /// Identity strings for the listener, primary, secondary and dump-loader components, each
        /// ending in _2010.
        /// </summary>
        public const string REPLICATOR_IDENTIFY_LISTENER_2010 = "NorreZoReplicatorListener_2010";
        public const string REPLICATOR_IDENTIFY_PRIMARY_2010 = "NorreZoReplicatorPrimary_2010";
        public const string REPLICATOR_IDENTIFY_SECONDARY_2010 = "NorreZoReplicatorSecondary_2010";
        public const string REPLICATOR_IDENTIFY_OFFLINE_2010 = "NorreZoReplicatorDumpLoader_2010";
        /// <summary>
        /// Two browser identities, one naming the browser agent DLL and one the browser itself.
        /// </summary>
        public const string REPLICATOR_IDENTIFY_BROWSER_COMMON_2010 = "Replicator2010BrowserAgentDLL";
        public const string REPLICATOR_IDENTIFY_BROWSER_2010 = "Replicator2010Browser";
    }
}

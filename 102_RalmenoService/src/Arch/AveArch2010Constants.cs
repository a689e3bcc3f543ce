namespace Ralmeno.Service.Arch
{
	using System;

	/// <summary>
	/// A request and its response share a value (tree query 2, backup 29, restore 11, prune 107),
	/// while RESPONSE_BACKUP_DATA 10 has no request. Other constants classes reuse these numbers
	/// with different meanings: backup is 29 here but 6 in the Item constants. So compare a code
	/// only against the class of the processor that handles it.
	/// </summary>
	internal class AveArch2010Constants
	{
		///<summary>Constant for request Builder tree query</summary>
		public const int REQUEST_TREE_QUERY = 2;
		///<summary>Constant for request Builder backup</summary>
		public const int REQUEST_BACKUP = 29;
		///<summary>Constant for request Builder restore</summary>
		public const int REQUEST_RESTORE = 11;
		///<summary>Constant for request Content Archiver settings</summary>
		public const int REQUEST_ARCH_SETTING = 19;
		///<summary>Constant for request Cache Tasting settings</summary>
		public const int REQUEST_CACHE_SETTING = 236;
		///<summary>Constant for request Content Archiver prune</summary>
		public const int REQUEST_PRUNE = 107;
		///<summary>Constant for request externalized prune</summary>
		public const int REQUEST_EX_PRUNE = 40;
		///<summary>Constant for response Builder tree query</summary>
		public const int RESPONSE_TREE_QUERY = 2;
		///<summary>Constant for response Builder backup</summary>
		public const int RESPONSE_BACKUP = 29;
		///<summary>Constant for response Builder restore</summary>
		public const int RESPONSE_RESTORE = 11;
		///<summary>Constant for response Builder backup data</summary>
		public const int RESPONSE_BACKUP_DATA = 10;
		///<summary>Constant for response Content Archiver prune</summary>
		public const int RESPONSE_PRUNE = 107;
		///<summary>Constant for the RBS store type</summary>
		public const int STORE_TYPE_RBS = 2;
		///<summary>Constant for the EBS store type</summary>
		public const int STORE_TYPE_EBS = 1;
		/// <summary>
		/// Backup it's targets
		/// </summary>
		public const String EXTENDER_OPTION_BACKUP = "Backup";
		/// <summary>
		/// Test Run its targets
		/// </summary>
		public const String EXTENDER_OPTION_TEST_RUN = "TestRun";
		/// <summary>
		/// Set map Web application remote blob storage's size
		/// </summary>
		public const String EXTENDER_OPTION_SET_WEBAPP_SIZE = "SetWebAppSize";
		/// <summary>
		/// Set target remote blob storage's option
		/// </summary>
		public const String EXTENDER_OPTION_SET = "Set";
	}
}

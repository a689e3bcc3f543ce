namespace Ralmeno.Service.Compliance
{
	/// <summary>
	/// Same name and values as Ralmeno.Service.Item.AveItem2010Constants. Inside this namespace
	/// this class is found first, ahead of a using of the Item namespace.
	/// </summary>
	internal class AveItem2010Constants
	{

		///<summary>Constant for request Item tree query</summary>
		public const int REQUEST_TREE_QUERY = 2;
		///<summary>Constant for request Item backup</summary>
		public const int REQUEST_BACKUP = 6;
		///<summary>Constant for request Item restore</summary>
		public const int REQUEST_RESTORE = 11;
		///<summary>Constant for response Item tree query</summary>
		public const int RESPONSE_TREE_QUERY = 2;
		///<summary>Constant for response Item backup</summary>
		public const int RESPONSE_BACKUP = 6;
		///<summary>Constant for response Item restore</summary>
		public const int RESPONSE_RESTORE = 11;
		///<summary>Constant for response Item backup data</summary>
		public const int RESPONSE_BACKUP_DATA = 10;
	}
}

namespace Ralmeno.Service.Item
{
	/// <summary>
	/// MATRIX_CHECK_USER is 124, the same value as DPManagerConstant.UPDATESETTINGSTYPE. Tree
	/// query, backup and restore use the same code for request and response: 2, 6 and 11.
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
		///<summary>Constant for Send user email for approve documents version response</summary>
		public const int END_USER_RESPONSE = 230;
		/// <summary>
		/// Matirx check user's login info.
		/// </summary>
		public const int MATRIX_CHECK_USER = 124;
	}
}

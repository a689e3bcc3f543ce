namespace Ralmeno.Service.SitSubsite
{
	/// <summary>
	/// Backup 6 and restore 11 match the Item codes, though these member names use mixed case.
	/// </summary>
	internal class AveItem2010Constants
	{

		///<summary>Constant for request Item tree query</summary>
		public const int REQUEST_TREE_QUERY = 2;
		///<summary>Constant for request Item backup</summary>
		public const int REQUEST_Backup = 6;
		///<summary>Constant for response Item tree query</summary>
		public const int RESPONSE_TREE_QUERY = 2;
		///<summary>Constant for request Item restore</summary>
		public const int REQUEST_Restore = 11;
	}
}

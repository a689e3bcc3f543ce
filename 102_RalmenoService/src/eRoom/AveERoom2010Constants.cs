namespace Ralmeno.Service.eRoom
{
	/// <summary>
	/// There are two prescan codes, 112 and 100, and two run codes, 99 and 202. Stage info 115
	/// matches the Livelink code, and tree query uses 2 for both request and response.
	/// </summary>
	internal class AveERoom2010Constants
	{

		///<summary>Constant for request eRoom silver tree query</summary>
		public const int REQUEST_TREE_QUERY = 2;
		///<summary>Constant for request eRoom run</summary>
		public const int REQUEST_RUN = 99;
		///<summary>Constant for request eRoom stage info</summary>
		public const int REQUEST_STAGEINFO = 115;
		///<summary>Constant for request eRoom prescan</summary>
		public const int REQUEST_ERM_PRESCAN = 112;
		///<summary>Constant for response eRoom silver tree query</summary>
		public const int RESPONSE_TREE_QUERY = 2;

		///<summary>Constant for request eRoom plugins</summary>
		public const int REQUEST_ERM_BROWSER = 200;
		///<summary>Constant for request eRoom plugins run</summary>
		public const int REQUEST_ERM_RUN = 202;
		///<summary>Constant for request eRoom prescan</summary>
		public const int REQUEST_PRESCAN = 100;
	}
}

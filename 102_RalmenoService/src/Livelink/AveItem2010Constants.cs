namespace Ralmeno.Service.Livelink
{
	/// <summary>
	/// REQUEST_STAGEINFO 115 is also the eRoom stage info code. REQUEST_RUN here is 225.
	/// </summary>
	internal class AveItem2010Constants
	{

		///<summary>Constant for request Live link tree query</summary>
		public const int REQUEST_TREE_QUERY = 2;
		///<summary>Constant for request run</summary>
		public const int REQUEST_RUN = 225;
		///<summary>Constant for request Persist live link stage info</summary>
		public const int REQUEST_STAGEINFO = 115;
		///<summary>Constant for response Live link tree query</summary>
		public const int RESPONSE_TREE_QUERY = 2;
	}
}

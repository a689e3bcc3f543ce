namespace Ralmeno.Service.EMCDocumentum
{
	/// <summary>
	/// REQUEST_RUN is 400, and tree query uses 2 for both request and response.
	/// </summary>
	internal class AveEMC2010Constants
	{

		///<summary>Constant for request Builder tree query</summary>
		public const int REQUEST_TREE_QUERY = 2;
		///<summary>Constant for request run</summary>
		public const int REQUEST_RUN = 400;
		///<summary>Constant for response Builder tree query</summary>
		public const int RESPONSE_TREE_QUERY = 2;
	}
}

namespace Ralmeno.Service.SiteBin
{
	/// <summary>
	/// No other constants class here uses 227.
	/// </summary>
	internal class AveSiteBin2010Constants
	{
		///<summary>Constant for request SiteBin report info</summary>
		public const int SITEBIN_SETTING = 227;
	}
}

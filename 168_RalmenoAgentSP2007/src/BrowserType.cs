/*
 * String codes for the kinds of node in a browse tree, plus names for new-template entries.
 */
namespace Ralmeno.AgentSP2007
{
	public class BrowserType
	{
		/// <summary>
		/// The codes rise by 100, from APP to FOLDER.
		/// </summary>
		public const string APP = "100";
		public const string SITE =  "200";
		public const string WEB =  "300";
		public const string LIST =  "400";
		public const string FOLDER =  "500";

		public const string newSiteTemplate = "siteTemplate";
		public const string newWebTemplate = "webTemplate";
		public const string newListTemplate = "listTemplate";
	}
}

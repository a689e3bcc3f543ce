using Microsoft.SharePoint;

namespace Ralmeno.AgentSP2007
{
	/// <summary>
	/// Static settings shared process-wide. contentTypeName defaults to "Folder", and the column
	/// names default to null.
	/// </summary>
	public class RestoreFolderOption
	{
		public static string contentTypeName = "Folder";
		public static string descriptionColumnName ;
		public static string linkInsideListColumnName; // Store the column name which to create the html link
																		// for tile view in list
		public static SPContentTypeId contentTypeId;
		public static bool createContentTypeIfNotExist = false; // If there is no content type which name 
																				//in contentTypeName, the value will
																				// create all necessary resource.
	}
}

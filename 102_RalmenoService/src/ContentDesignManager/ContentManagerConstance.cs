/*
 * Executable file names of the primary and secondary SP2010 Content Manager application hosts,
 * kept as compile-time constants.
 */
namespace Ralmeno.Service.ContentDesignManager
{
	internal class ContentManagerConstance
	{
		public const string ContentManager_PRIMARY_2010 = "DocAve.SP2010.ContentManager.ApplicationHost.Primary.exe";
		public const string ContentManager_SECONDARY_2010 = "DocAve.SP2010.ContentManager.ApplicationHost.Secondary.exe";
	}
}

/*
 * Site and web backup and restore binary names, given without a file extension, unlike the .exe
 * names elsewhere.
 */
namespace Ralmeno.Service.SitSubsite
{
	internal class BinaryNames
	{
		public const string SiteBackup = "DocAve.SP2010.Backup.SiteBackup";
		public const string WebBackup = "DocAve.SP2010.Backup.WebBackup";
		public const string SiteRestore = "DocAve.SP2010.Restore.SiteRestore";
		public const string WebRestore = "DocAve.SP2010.Restore.WebRestore";
	}
}

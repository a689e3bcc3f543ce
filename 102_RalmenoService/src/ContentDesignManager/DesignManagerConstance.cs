/*
 * Executable file names of the primary and secondary SP2010 Design Manager application hosts, as
 * constants.
 */
namespace Ralmeno.Service.ContentDesignManager
{
	internal class DesignManagerConstance
	{
		public const string DesignManager_PRIMARY_2010 = "DocAve.SP2010.DesignManager.ApplicationHost.Primary.exe";
		public const string DesignManager_SECONDARY_2010 = "DocAve.SP2010.DesignManager.ApplicationHost.Secondary.exe";
	}
}

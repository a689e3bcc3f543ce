/*
 * Internal AveSPObject subclass whose web application object and URL are static and shared across
 * the process.
 */
using Microsoft.SharePoint;
using Microsoft.SharePoint.Administration;

namespace Ralmeno.AgentMigratorDirect2007
{
	internal class AveSPWebApplication: AveSPObject
	{
		public static SPWebApplication WebApplication;
        public static string WebApplicationURL;
	}
}

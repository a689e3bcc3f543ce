/*
 * Holds one shared static UserProfile reference, explicitly null until some caller assigns it.
 */
using Microsoft.SharePoint;
using Microsoft.SharePoint.Administration;
using Ralmeno.Common;
using Microsoft.Office.Server.UserProfiles;

namespace Ralmeno.AgentMigratorDirect2007
{
	internal class AveSPMySite
	{
		public static UserProfile mUserProfile = null;
	}
}

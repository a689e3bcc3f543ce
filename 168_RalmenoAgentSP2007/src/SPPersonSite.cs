/*
 * Shares one static user profile, null at start, and a flag that marks it as new, for restoring a
 * person site.
 */
using System.Web;
using System.Web.Security;

using Microsoft.SharePoint;
using Microsoft.SharePoint.Administration;

using Microsoft.Office.Server.UserProfiles;

namespace Ralmeno.AgentSP2007
{
	/// <summary>
	/// Used for restore person site.
	/// </summary>
	internal class SPPersonSite
	{
		public static UserProfile mUserProfile = null;
		public static bool mNewProfile = false;
	}
}

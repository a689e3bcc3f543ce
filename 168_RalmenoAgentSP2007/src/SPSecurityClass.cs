/*
 * Static security restore state: the site group and site collection members, the restore option
 * and a security-only switch.
 */
using Microsoft.SharePoint;
using Microsoft.SharePoint.Administration;
using Ralmeno.Common;

namespace Ralmeno.AgentSP2007
{
	internal class SPSecurityClass
	{
		public static SPMember mSiteGroupMember = null;
		private static EvtaBex mLog = null;
		public static RestoreOption mRestoreOption;

		public static SPMember mSiteCollectionMember = null;
		public static bool mRestoreSecurityOnly;

		public static string JobId
		{
			set { }
		}
	}
}

/*
 * Data holder for one user: identity and contact fields, admin and domain-group flags, a
 * permission mask, the SPUser object and an AvePermissionMapping.
 */
using Microsoft.SharePoint;
using Ralmeno.Common;

namespace Ralmeno.AgentMigratorDirect2007
{
	public class AveSPUser
	{
		public int UserId;
		public string LoginName;
		public string DisplayName;
		public string Email;
		public string Notes;
		public bool SiteAdmin;
		
		public bool DomainGroup;
		public long PermMask;

		public SPUser Member;
		
		public AvePermissionMapping Mapping;
	}
}

/*
 * Data holder for one web group with id, title, mask, description and type, plus two permission
 * flags that start false.
 */
using System;
using System.Collections.Generic;
using Microsoft.SharePoint;
using Ralmeno.Common;

namespace Ralmeno.AgentMigratorDirect2007
{
	public class AveSPWebGroup
	{
		public int GroupId;
		public string GroupTitle;
		public long PermMask;
		public string Description;
		public int Type;
		public bool CanManageCat = false;
		public bool CanViewArea =false;
		/// <summary>
		/// Members starts null until a list is assigned.
		/// </summary>
		public List<AveSPUser> Members;
		/// <summary>
		/// Mapping here is a PermissionInfo, unlike AveSPUser.Mapping, which is an
		/// AvePermissionMapping.
		/// </summary>
		public PermissionInfo Mapping;
	    public SPGroup Group;
	}
}

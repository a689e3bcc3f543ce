/*
 * Plain data holder for a group permission mapping, with a numeric PermMask alongside a separate
 * string field, PermMaskStr.
 */
namespace Ralmeno.AgentMigratorDirect2007
{
    public class AvePermissionMapping
    {
        public string GroupTitle;
	    public string GroupTitleToMap;
		public long PermMask;
		public bool AddWebTitle;
		public string RoleDefName;
		public string PermMaskStr;
    }
}

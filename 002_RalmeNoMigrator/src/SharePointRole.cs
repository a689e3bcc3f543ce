using Microsoft.SharePoint;

namespace RalmeNo.Migrator
{
    /// <summary>
    /// SharePoint权限角色
    /// </summary>
    public struct SharePointRole
    {
        /// <summary>
        /// 角色名称
        /// </summary>
        public string RoleName;

        /// <summary>
        /// 角色说明
        /// </summary>
        public string RoleDescription;

        /// <summary>
        /// 角色权限值
        /// </summary>
        public SPPermission Permissions;
    }
}

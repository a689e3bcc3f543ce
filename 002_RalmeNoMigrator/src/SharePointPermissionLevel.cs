using System.Collections.Generic;
using Microsoft.SharePoint;

namespace RalmeNo.Migrator
{
    /// <summary>
    /// SharePoint权限级别
    /// </summary>
    public class SharePointPermissionLevel
    {
        /// <summary>
        /// 级别名
        /// </summary>
        public string Name;

        /// <summary>
        /// 级别描述
        /// </summary>
        public string Description;

        /// <summary>
        /// 标准权限列表
        /// </summary>
        public List<string> PermissionStrings = new List<string>();

        /// <summary>
        /// 真实权限值
        /// </summary>
        public SPBasePermissions RealPermissions;

        /// <summary>
        /// 权限是否已添加到SPRoleDef
        /// </summary>
        public bool AlreadyAdded = false;
    }
}

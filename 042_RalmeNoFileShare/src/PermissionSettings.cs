namespace RalmeNo.FileShare
{
    /// <summary>
    /// Permission Settings
    /// </summary>
    public class PermissionSettings : IFileShareSetting
    {
        /// <summary>
        /// LoadPermissions
        /// </summary>
        public string LoadPermissions=string.Empty;
        /// <summary>
        /// SYNPermissions
        /// </summary>
        public string SYNPermissions=string.Empty;
        /// <summary>
        /// MovePermissions
        /// </summary>
        public string MovePermissions=string.Empty;
    }
}

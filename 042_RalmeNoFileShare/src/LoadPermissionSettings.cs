namespace RalmeNo.FileShare
{
    /// <summary>
    /// Load Permission Settings
    /// </summary>
    public class LoadPermissionSettings : IFileShareSetting
    {
        /// <summary>
        /// Load Permission Settings
        /// </summary>
        public bool IsLoadPermission;
        /// <summary>
        /// load Operations
        /// </summary>
        public string LoadOperation="None";
    }
}

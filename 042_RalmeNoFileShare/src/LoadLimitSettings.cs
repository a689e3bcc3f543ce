namespace RalmeNo.FileShare
{
    /// <summary>
    /// Load Limit Settings
    /// </summary>
    public class LoadLimitSettings : IFileShareSetting
    {
        /// <summary>
        /// Load Limit
        /// </summary>
        public bool IsLoadLimit;
        /// <summary>
        /// Load Limit Number
        /// </summary>
        public int LoadLimitNumber=-1;
    }
}

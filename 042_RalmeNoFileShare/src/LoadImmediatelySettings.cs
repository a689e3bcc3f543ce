namespace RalmeNo.FileShare
{
    /// <summary>
    /// Load Immediately Settings
    /// </summary>
    public class LoadImmediatelySettings : IFileShareSetting
    {
        /// <summary>
        /// Load Immediately
        /// </summary>
        public bool IsLoadImmediately;
        /// <summary>
        /// load Operations
        /// </summary>
        public string LoadOperation = "LoadRootFolder";
    }
}

namespace Ralmeno.Extender2010.Backup.Resources
{
    /// <summary>
    /// The ids of the real-time archive backup's log messages: EvtaBex.Log writes the id with its
    /// arguments (062's copy of the builder passes the same ids as text).
    /// </summary>
    internal class LogMessage
    {
        internal const string RT07Backup000003 = "RT07Backup000003";
        internal const string RT07Backup000023 = "RT07Backup000023";
        internal const string RT07Backup000024 = "RT07Backup000024";
        internal const string RT07Backup000025 = "RT07Backup000025";
    }
}

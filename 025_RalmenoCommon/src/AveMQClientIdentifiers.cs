namespace Ralmeno.Common
{
    ///<summary>
    /// The names the farm modules and their browser programs go by on the agent's message queue.
    ///</summary>
    public class AveMQClientIdentifiers
    {
        public const string Member = "Member";
        public const string Browser = "Browser";
        public const string NativeMember = "NativeMember";
        public const string NativeBrowser = "NativeBrowser";
        public const string ControlFEW_DRMessageHandler = "ControlFEW_DRMessageHandler";
        public const string ManualQueryItemBrowser = "ManualQueryItemBrowser";
    }
}

namespace Ralmeno.AgentSP2003
{
    /// <summary>
    /// The kinds of an SP2003 view's metabase entry (the value the views use).
    /// </summary>
    public class MetabaseType
    {
        /// <summary>
        /// No type set.
        /// </summary>
        public const char eMBT_INVALID = '\0';
    }
}

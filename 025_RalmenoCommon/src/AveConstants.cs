namespace Ralmeno.Common
{
    /// <summary>
    /// Names the agent's programs share.
    /// </summary>
    public static class AveConstants
    {
        /// <summary>The agent's own folder under the temp folder.</summary>
        public const string AVE_TEMP_FOLDER = "Ralmeno";
    }
}

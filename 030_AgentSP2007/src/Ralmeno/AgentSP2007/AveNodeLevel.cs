namespace Ralmeno.AgentSP2007
{
    /// <summary>
    /// The level of a node of a backup's content tree (the value the readers use).
    /// </summary>
    public enum AveNodeLevel
    {
        Unknown
    }
}

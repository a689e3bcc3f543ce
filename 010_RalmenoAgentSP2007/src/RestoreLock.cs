namespace Ralmeno.AgentSP2007
{
    /// <summary>
    /// Keeps two restores from working on one site at once.
    /// </summary>
    public class RestoreLock
    {
    }
}

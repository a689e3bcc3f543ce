namespace Ralmeno.AgentSP2007
{
    /// <summary>
    /// Replaces the source URLs of a restored site with the destination's.
    /// </summary>
    public class UrlReplace
    {
    }
}

namespace Ralmeno.AgentSP2007
{
    /// <summary>
    /// The content types of a list or item being backed up.
    /// </summary>
    public class AveSPContentTypeCollection
    {
    }
}

namespace Ralmeno.AgentSP2007
{
    /// <summary>
    /// The fields of a list or item being backed up.
    /// </summary>
    public class AveSPFieldCollection
    {
    }
}

namespace Ralmeno.AgentSP2010
{
    /// <summary>
    /// The tree of audited objects of a compliance backup's settings; the settings keep one in a field and call none of its members.
    /// </summary>
    public class AuditorTree
    {
    }
}

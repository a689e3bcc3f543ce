namespace Ralmeno.AgentSP2003
{
    /// <summary>
    /// The order of the SP2003 content tree's nodes; the tree keeps one and calls none of its members.
    /// </summary>
    public class ContentTreeComparer
    {
    }
}

namespace Ralmeno.AgentSP2010
{
    /// <summary>
    /// The order of the SP2010 content tree's nodes; the tree keeps one in a field and calls none of its members.
    /// </summary>
    public class ContentTreeComparer
    {
    }
}

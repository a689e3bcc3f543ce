namespace Ralmeno.AgentSP2003
{
    /// <summary>
    /// The order of the items of an SP2003 item backup; the backup keeps one in a field and calls none of its members.
    /// </summary>
    public class SPItemInfoComparer
    {
    }
}

namespace Ralmeno.AgentContentReplicator_Native
{
    /// <summary>
    /// The content replicator's job report; the keep-alive thread keeps one in a field and calls none of its members.
    /// </summary>
    public class CMReport
    {
    }
}

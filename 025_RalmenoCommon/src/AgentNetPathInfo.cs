namespace Ralmeno.Common
{
    /// <summary>
    /// The network path settings of the agent; the restore classes keep them in a field and call none of its members.
    /// </summary>
    public class AgentNetPathInfo
    {
    }
}

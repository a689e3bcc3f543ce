namespace Ralmeno.AgentSiteLevelDeployManager
{
    /// <summary>
    /// The run rule of a discovery; the discover class keeps one in a field and calls none of its members.
    /// </summary>
    public class RunRule
    {
    }
}

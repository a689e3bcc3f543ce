namespace Ralmeno.AgentSiteLevelDeployManager
{
    /// <summary>
    /// One node of the content tree whose properties are dumped and loaded; the manager keeps them in a list and calls none of its members.
    /// </summary>
    public class ContentItemNode
    {
    }
}

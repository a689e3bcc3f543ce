namespace Ralmeno.AgentSiteLevelDeployManager
{
    /// <summary>
    /// One entry of a backup's index; the index writer keeps them in a list and calls none of its members.
    /// </summary>
    public class IndexItem
    {
    }
}

namespace Ralmeno.AgentSiteLevelDeployManager
{
    /// <summary>
    /// The manager of the content database's items; the job keeps one in a field and calls none of its members.
    /// </summary>
    public interface IDBItemManager
    {
    }
}

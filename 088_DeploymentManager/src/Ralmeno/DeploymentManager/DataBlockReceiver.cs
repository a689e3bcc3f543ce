namespace Ralmeno.DeploymentManager
{
    /// <summary>
    /// The receiver of a farm file's data blocks; the farm file receiver keeps one in a field and calls none of its members.
    /// </summary>
    public class DataBlockReceiver
    {
    }
}

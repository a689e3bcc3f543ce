namespace Ralmeno.DeploymentManager
{
    /// <summary>
    /// The deployment manager's global settings; the secondary keeps them in a field and calls none of their members.
    /// </summary>
    public class GlobalConfig
    {
    }
}

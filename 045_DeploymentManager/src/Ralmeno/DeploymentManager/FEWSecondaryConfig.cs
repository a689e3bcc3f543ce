namespace Ralmeno.DeploymentManager
{
    /// <summary>
    /// The settings of a front-end web server replicator's secondary side; the secondary keeps them in fields and calls none of their members.
    /// </summary>
    public class FEWSecondaryConfig
    {
    }
}

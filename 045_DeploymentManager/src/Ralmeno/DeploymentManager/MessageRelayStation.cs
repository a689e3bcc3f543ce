namespace Ralmeno.DeploymentManager
{
    /// <summary>
    /// The relay of messages between the deployment manager and the agent; the programs keep one in a field and call none of its members.
    /// </summary>
    public class MessageRelayStation
    {
    }
}

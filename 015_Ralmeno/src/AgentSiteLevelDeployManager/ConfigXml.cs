namespace Ralmeno.AgentSiteLevelDeployManager
{
    /// <summary>
    /// The item restore's configuration XML; the restore program keeps it in a field and calls none of its members.
    /// </summary>
    public class ConfigXml
    {
    }
}

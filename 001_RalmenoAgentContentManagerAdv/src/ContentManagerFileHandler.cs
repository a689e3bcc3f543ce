namespace Ralmeno.AgentContentManager_Adv
{
    /// <summary>
    /// The content manager's handler of job files; the job classes keep one in a field and call none of its members.
    /// </summary>
    public class ContentManagerFileHandler
    {
    }
}

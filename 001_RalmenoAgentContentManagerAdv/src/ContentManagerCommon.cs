namespace Ralmeno.AgentContentManager_Adv
{
    /// <summary>
    /// The content manager's shared settings; the job classes keep its configuration XML in a field and call none of its members.
    /// </summary>
    public class ContentManagerCommon
    {
        public class ContentManagerConfigXml
        {
        }
    }
}

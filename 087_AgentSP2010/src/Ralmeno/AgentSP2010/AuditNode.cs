namespace Ralmeno.AgentSP2010
{
    /// <summary>
    /// One audited object of a compliance backup's settings; the settings keep them in lists and call none of its members.
    /// </summary>
    public class AuditNode
    {
    }
}

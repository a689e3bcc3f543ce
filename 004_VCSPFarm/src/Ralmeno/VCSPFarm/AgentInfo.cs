namespace Ralmeno.VCSPFarm
{
    /// <summary>
    /// An agent of the farm (host, port, agent type and its SharePoint account), the same record
    /// as the Sms farm's.
    /// </summary>
    public class AgentInfo : Ralmeno.Sms.AgentInfo
    {
    }
}

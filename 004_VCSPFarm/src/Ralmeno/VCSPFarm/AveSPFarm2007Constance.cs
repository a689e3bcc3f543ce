namespace Ralmeno.VCSPFarm
{
    /// <summary>
    /// The agent types of the farm modules in the agent's module table.
    /// </summary>
    public class AveSPFarm2007Constance
    {
        public const int ControlAgentType = 131072;
        public const int MemberAgentType = 262144;
    }
}

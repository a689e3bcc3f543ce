/*
 * Names the two agent type strings, one for sync agents and one for database agents.
 */
namespace Ralmeno.SPDRHA.SPDRHAUtility
{
    public class AgentTypeConstance
    {
        public static readonly string SPDRSyncAgent;
        public static readonly string SPDRDBAgent;
    }
}

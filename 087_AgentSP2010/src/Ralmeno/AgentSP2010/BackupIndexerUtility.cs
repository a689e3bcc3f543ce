namespace Ralmeno.AgentSP2010
{
    /// <summary>
    /// The indexer of a compliance backup; the backup keeps one in a field and calls none of its members.
    /// </summary>
    public class BackupIndexerUtility
    {
    }
}

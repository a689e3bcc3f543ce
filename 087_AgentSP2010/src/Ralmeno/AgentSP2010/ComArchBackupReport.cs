namespace Ralmeno.AgentSP2010
{
    /// <summary>
    /// The report of a compliance archive backup; the backup keeps one in a field and calls none of its members.
    /// </summary>
    public class ComArchBackupReport
    {
    }
}

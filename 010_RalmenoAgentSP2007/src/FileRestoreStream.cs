namespace Ralmeno.AgentSP2007
{
    /// <summary>
    /// Reads one backed-up file's data for a restore.
    /// </summary>
    public class FileRestoreStream
    {
    }
}

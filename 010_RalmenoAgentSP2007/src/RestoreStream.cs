namespace Ralmeno.AgentSP2007
{
    /// <summary>
    /// Reads a backup's data back from the media server for a restore (the twin of BackupStream).
    /// </summary>
    public class RestoreStream
    {
    }
}

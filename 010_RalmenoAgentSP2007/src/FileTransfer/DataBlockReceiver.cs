namespace Ralmeno.FileTransfer
{
    /// <summary>
    /// Receives the data blocks of a file from the media server.
    /// </summary>
    public class DataBlockReceiver
    {
    }
}

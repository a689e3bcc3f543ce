namespace Ralmeno.FileTransfer
{
    /// <summary>
    /// The file sender that writes to the media server.
    /// </summary>
    public class FileSender
    {
    }
}

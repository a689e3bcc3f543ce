namespace Ralmeno.FileTransfer
{
    /// <summary>
    /// Handles the media server's answers to a file sender; the archive header receivers implement it
    /// and no member of it is called.
    /// </summary>
    public interface IFileSenderResponseWorker
    {
    }
}

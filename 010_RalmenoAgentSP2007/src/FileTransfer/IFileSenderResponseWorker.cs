namespace Ralmeno.FileTransfer
{
    /// <summary>
    /// Handles the media server's answers to the files a sender sent.
    /// </summary>
    public interface IFileSenderResponseWorker
    {
    }
}

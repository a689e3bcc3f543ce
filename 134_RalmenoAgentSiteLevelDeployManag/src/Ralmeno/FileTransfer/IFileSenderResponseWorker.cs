namespace Ralmeno.FileTransfer
{
    /// <summary>
    /// The worker that handles the media's answers to a sender; its implementers are called through no member of it.
    /// </summary>
    public interface IFileSenderResponseWorker
    {
    }
}

namespace Ralmeno.FileTransfer
{
    /// <summary>
    /// The receiver of a job's files from the media; the job classes keep one in a field and call none of its members.
    /// </summary>
    public interface IFileReceiver
    {
    }
}

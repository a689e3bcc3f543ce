namespace Ralmeno.FileTransfer
{
    /// <summary>
    /// The sender of a job's files to the media; the job classes keep one in a field and call none of its members.
    /// </summary>
    public interface IFileSender
    {
    }
}

namespace Ralmeno.FileTransfer
{
    /// <summary>
    /// Sends backup data to the media server; the archive backups keep one as a field and call none of its members.
    /// </summary>
    public interface IFileSender
    {
    }
}

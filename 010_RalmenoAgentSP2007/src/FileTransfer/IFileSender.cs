namespace Ralmeno.FileTransfer
{
    /// <summary>
    /// Sends files to the media server: the agent's programs hold one per job.
    /// </summary>
    public interface IFileSender
    {
    }
}

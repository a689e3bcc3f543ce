namespace Ralmeno.FileTransfer
{
    /// <summary>
    /// Synchronises a sending thread with its receiver.
    /// </summary>
    public class SyncEvent
    {
    }
}

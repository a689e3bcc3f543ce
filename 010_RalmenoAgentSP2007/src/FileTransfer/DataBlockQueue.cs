namespace Ralmeno.FileTransfer
{
    /// <summary>
    /// A queue of data blocks between a reading and a sending thread.
    /// </summary>
    public class DataBlockQueue
    {
    }
}

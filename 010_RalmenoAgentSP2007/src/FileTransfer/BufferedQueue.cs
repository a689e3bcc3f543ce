namespace Ralmeno.FileTransfer
{
    /// <summary>
    /// A queue of buffers free for reading or waiting to be sent.
    /// </summary>
    public class BufferedQueue
    {
    }
}

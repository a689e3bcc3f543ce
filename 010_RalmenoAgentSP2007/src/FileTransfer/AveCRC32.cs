namespace Ralmeno.FileTransfer
{
    /// <summary>
    /// The CRC32 of the data blocks received.
    /// </summary>
    public class AveCRC32
    {
    }
}

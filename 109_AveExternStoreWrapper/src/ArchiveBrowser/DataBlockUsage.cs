/*
 * Defines the two directions a data block can be used for.
 */
namespace ArchiveBrowser
{
    public enum DataBlockUsage
    {
        SendingBlock = 0,
        ReceivingBlock = 1
    }
}

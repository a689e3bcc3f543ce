namespace Ralmeno.NA2007.Transfer
{
    /// <summary>
    /// A queue of a transfer's data blocks; the sender keeps them in fields and calls none of its members.
    /// </summary>
    public class AveBlockQueue
    {
    }
}

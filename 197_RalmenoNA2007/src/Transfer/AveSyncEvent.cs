namespace Ralmeno.NA2007.Transfer
{
    /// <summary>
    /// The event by which a transfer tells its caller how it ended; the transfer classes keep one in a field and call none of its members.
    /// </summary>
    public class AveSyncEvent
    {
    }
}

namespace Ralmeno.Common
{
    /// <summary>
    /// The lock a restore job holds while it writes; the restore classes keep one in a field and call none of its members.
    /// </summary>
    public class RestoreLock
    {
    }
}

namespace Ralmeno.Common
{
    /// <summary>
    /// One two-way replication policy of a job's settings; the job classes keep them in a list and call none of its members.
    /// </summary>
    public class TwoWayPolicy
    {
    }
}

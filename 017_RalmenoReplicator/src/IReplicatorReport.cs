namespace Ralmeno.Replicator
{
    public interface IReplicatorReport
    {
    }
}

namespace Ralmeno.Replicator
{
    public interface IReplicatorProgress
    {
    }
}

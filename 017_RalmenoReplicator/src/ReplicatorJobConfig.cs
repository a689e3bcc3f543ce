namespace Ralmeno.Replicator
{
    public class ReplicatorJobConfig
    {
    }
}

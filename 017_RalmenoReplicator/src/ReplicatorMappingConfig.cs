namespace Ralmeno.Replicator
{
    public class ReplicatorMappingConfig
    {
    }
}

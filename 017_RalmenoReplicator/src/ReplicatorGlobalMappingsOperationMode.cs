namespace Ralmeno.Replicator
{
    public enum ReplicatorGlobalMappingsOperationMode
    {
    }
}

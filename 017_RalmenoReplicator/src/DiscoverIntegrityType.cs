namespace Ralmeno.Replicator
{
    public enum DiscoverIntegrityType
    {
    }
}

namespace Ralmeno.Replicator
{
    public enum DiscoverFlagType
    {
    }
}

namespace Ralmeno.Replicator2010
{
    public enum DiscoverFilterLevel
    {
    }
}

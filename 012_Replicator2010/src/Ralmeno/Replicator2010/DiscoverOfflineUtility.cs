namespace Ralmeno.Replicator2010
{
    public class DiscoverOfflineUtility
    {
    }
}

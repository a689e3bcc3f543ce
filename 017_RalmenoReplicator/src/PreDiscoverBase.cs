namespace Ralmeno.Replicator
{
    public class PreDiscoverBase
    {
    }
}

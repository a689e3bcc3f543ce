namespace Ralmeno.Replicator
{
    public class FormalDiscoverBase
    {
    }
}

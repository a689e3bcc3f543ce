namespace Ralmeno.Replicator
{
    public class Mapping
    {
    }
}

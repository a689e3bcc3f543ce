namespace Ralmeno.Replicator
{
    public class JobDetailList
    {
    }
}

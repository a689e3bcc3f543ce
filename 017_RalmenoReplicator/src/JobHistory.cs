namespace Ralmeno.Replicator
{
    public class JobHistory
    {
    }
}

namespace Ralmeno.Replicator
{
    public class ReportItemQueue
    {
    }
}

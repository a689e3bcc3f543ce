namespace Ralmeno.Replicator
{
    public class GlobalReportItem
    {
    }
}

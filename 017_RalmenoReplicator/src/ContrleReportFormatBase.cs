namespace Ralmeno.Replicator
{
    public class ContrleReportFormatBase
    {
    }
}

namespace Ralmeno.Replicator
{
    public class ConflictReportFormatBase
    {
    }
}

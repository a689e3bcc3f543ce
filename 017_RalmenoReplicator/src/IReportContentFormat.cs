namespace Ralmeno.Replicator
{
    public interface IReportContentFormat
    {
    }
}

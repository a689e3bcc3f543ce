namespace Ralmeno.Replicator
{
    public interface IReportDealDataPolicy
    {
    }
}

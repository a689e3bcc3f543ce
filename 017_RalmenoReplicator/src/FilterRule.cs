namespace Ralmeno.Replicator
{
    public class FilterRule
    {
        public static readonly FilterRule Default = new FilterRule();
    }
}

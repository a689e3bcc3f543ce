namespace Ralmeno.Replicator
{
    public enum DesignType
    {
    }
}

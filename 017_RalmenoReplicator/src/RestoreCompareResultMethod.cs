namespace Ralmeno.Replicator
{
    public enum RestoreCompareResultMethod
    {
    }
}

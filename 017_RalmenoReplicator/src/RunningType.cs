namespace Ralmeno.Replicator
{
    public enum RunningType
    {
    }
}

namespace Ralmeno.Replicator
{
    public class AveMutexWorkerBase
    {
    }
}

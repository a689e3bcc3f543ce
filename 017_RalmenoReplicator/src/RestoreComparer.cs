namespace Ralmeno.Replicator
{
    public class RestoreComparer
    {
    }
}

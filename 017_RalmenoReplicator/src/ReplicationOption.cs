namespace Ralmeno.Replicator
{
    public class ReplicationOption
    {
        public static readonly ReplicationOption Default = new ReplicationOption();
    }
}

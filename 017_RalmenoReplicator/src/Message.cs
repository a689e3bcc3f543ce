namespace Ralmeno.Replicator
{
    public class Message
    {
    }
}

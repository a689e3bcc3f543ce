namespace Ralmeno.Replicator
{
    public class MessageRelayStation
    {
    }
}

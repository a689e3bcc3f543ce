namespace Ralmeno.Replicator
{
    public class UserMappings
    {
    }
}

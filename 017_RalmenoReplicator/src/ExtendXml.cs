namespace Ralmeno.Replicator
{
    public class ExtendXml
    {
    }
}

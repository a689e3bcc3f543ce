namespace Ralmeno.AgentSP2007
{
    /// <summary>
    /// The stream a restore reads its backed-up items from; the restore classes keep one in a field and call none of its members.
    /// </summary>
    public class RestoreStream
    {
    }
}

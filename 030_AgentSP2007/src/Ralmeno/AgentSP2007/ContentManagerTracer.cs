namespace Ralmeno.AgentSP2007
{
    /// <summary>
    /// The content manager's tracer; the restore classes keep one in a field and call none of its members.
    /// </summary>
    public class ContentManagerTracer
    {
    }
}

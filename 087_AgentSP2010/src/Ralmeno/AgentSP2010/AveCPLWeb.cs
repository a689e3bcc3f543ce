namespace Ralmeno.AgentSP2010
{
    /// <summary>
    /// A site as the compliance jobs back it up; they keep them in fields and call none of its members.
    /// </summary>
    public class AveCPLWeb
    {
    }
}

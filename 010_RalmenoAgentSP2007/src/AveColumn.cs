namespace Ralmeno.AgentSP2007
{
    /// <summary>
    /// One column of a list's user data.
    /// </summary>
    public class AveColumn
    {
    }
}

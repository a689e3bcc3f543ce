namespace Ralmeno.AgentSP2003
{
    /// <summary>
    /// The order of the SP2003 browser's nodes; the browser keeps one and calls none of its members.
    /// </summary>
    public class BrowserNodeComparer
    {
    }
}

namespace Ralmeno.AgentMigratorDirect2007
{
    /// <summary>
    /// The portal browser the viewers keep one of; they call none of its members.
    /// </summary>
    public class ProtalAveBrowser
    {
    }
}

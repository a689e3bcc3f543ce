namespace Ralmeno.AgentSP2010
{
    /// <summary>
    /// How a compliance backup's audit list filters; the settings keep one in a field and use none of its values.
    /// </summary>
    public enum FilterMode
    {
    }
}

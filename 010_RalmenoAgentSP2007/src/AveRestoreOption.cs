namespace Ralmeno.AgentSP2007
{
    /// <summary>
    /// The options of a restore handed to each SharePoint object wrapper.
    /// </summary>
    public class AveRestoreOption
    {
    }
}

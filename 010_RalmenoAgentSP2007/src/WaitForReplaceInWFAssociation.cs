namespace Ralmeno.AgentSP2007
{
    /// <summary>
    /// A workflow association whose list ids wait to be replaced after a restore.
    /// </summary>
    public class WaitForReplaceInWFAssociation
    {
    }
}

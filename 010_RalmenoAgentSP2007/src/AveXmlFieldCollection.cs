namespace Ralmeno.AgentSP2007
{
    /// <summary>
    /// The fields of a list or item read from its backup's XML.
    /// </summary>
    public class AveXmlFieldCollection
    {
    }
}

namespace Ralmeno.AgentSP2007
{
    /// <summary>
    /// The content types of a list or item read from its backup's XML.
    /// </summary>
    public class AveXmlContentTypeCollection
    {
    }
}

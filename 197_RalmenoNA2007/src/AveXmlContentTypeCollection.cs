namespace Ralmeno.NA2007
{
    /// <summary>
    /// The content types of a destination list as XML; it keeps them in a field and calls none of its members.
    /// </summary>
    public class AveXmlContentTypeCollection
    {
    }
}

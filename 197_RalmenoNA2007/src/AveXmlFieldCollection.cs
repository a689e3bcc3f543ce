namespace Ralmeno.NA2007
{
    /// <summary>
    /// The columns of a destination list or item as XML; they keep them in a field and call none of its members.
    /// </summary>
    public class AveXmlFieldCollection
    {
    }
}

namespace Ralmeno.NA2007
{
    /// <summary>
    /// The columns of a destination list or item; they keep them in a field and call none of its members.
    /// </summary>
    public class AveFieldCollection
    {
    }
}

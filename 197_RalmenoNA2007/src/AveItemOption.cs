namespace Ralmeno.NA2007
{
    /// <summary>
    /// The item options of an object; the objects keep them in a field and call none of their members.
    /// </summary>
    public class AveItemOption
    {
    }
}

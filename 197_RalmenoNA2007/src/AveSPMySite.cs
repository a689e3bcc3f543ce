namespace Ralmeno.NA2007
{
    /// <summary>
    /// A destination My Site; the item restore keeps one in a field and calls none of its members.
    /// </summary>
    public class AveSPMySite
    {
    }
}

namespace Ralmeno.NA2007
{
    /// <summary>
    /// A destination site collection; the destination web keeps one in a field and calls none of its members.
    /// </summary>
    public class AveDestSite
    {
    }
}

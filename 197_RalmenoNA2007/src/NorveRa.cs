namespace Ralmeno.NA2007
{
    /// <summary>
    /// The information of a site a restore checks; the check keeps it in a field and calls none of its members.
    /// </summary>
    public class NorveRa
    {
    }
}

namespace Ralmeno.NA2007
{
    /// <summary>
    /// The user information of a source site; the site keeps it in a field and calls none of its members.
    /// </summary>
    public class AveSourceMember
    {
    }
}

namespace Ralmeno.Common.SQL
{
    /// <summary>
    /// A connection to a content database; the archive backup keeps one as a field and calls none of its members.
    /// </summary>
    public class AveSqlConnection
    {
    }
}

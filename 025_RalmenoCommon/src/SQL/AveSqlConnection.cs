namespace Ralmeno.Common.SQL
{
    /// <summary>
    /// A connection to a content database; the jobs keep one in a field and call none of its members.
    /// </summary>
    public class AveSqlConnection
    {
    }
}

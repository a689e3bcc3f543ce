namespace LinqSqlDLL
{
    /// <summary>
    /// SQLite store of the migration tools. The migration tool only keeps it in fields; none of its members is called.
    /// </summary>
    public class AveSQLite
    {
    }
}

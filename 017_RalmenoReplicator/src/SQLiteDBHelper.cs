namespace Ralmeno.Replicator
{
    public class SQLiteDBHelper
    {
    }
}

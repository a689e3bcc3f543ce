namespace Ralmeno.Replicator
{
    public class MSSQLDBHelper
    {
    }
}

/*
 * Extends the database wrapper with an integer type code, a restore flag and a paired connection
 * string.
 */
namespace Ralmeno.VCSPFarm
{
    public class SharedDatabaseWrapper : SPDatabaseWrapper
    {
        public int DatabaseType = 0;
        public bool NeedsRestore = false;
        public string PairDatabaseConnectionString = null;

    }
}

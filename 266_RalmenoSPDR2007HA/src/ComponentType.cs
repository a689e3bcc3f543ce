/*
 * Lists the kinds of farm database that a sync entry can carry; SyncDB.mType uses it.
 */
namespace Ralmeno.SPDR2007HA
{
    public enum ComponentType
    {
        ContentDB, 
        SSODB,
        SSPAdminContentDB,
        SSPDB,
        SearchDB,
        ConfigDB,
        CentralAdminDB
    }
}

/*
 * Lists the three job kinds Sync, Dump and Load, numbered 0 to 2.
 */
namespace Ralmeno.SPDR2007HA
{
    public enum SyncJobType
    {
        Sync,
        Dump,
        Load
    }
}

/*
 * Job kind: a database sync, a dump, or a load of a dump's results.
 */
namespace Ralmeno.SPDRHA.SPDRHAUtility
{
    public enum SyncJobType
    {
        Sync, //HADB的同步任务
        Dump,//DUMP.exe数据用.
        Load//CITY_ONLINE.exe用于处理DUMP的结果.
    }
}

/*
 * SQL Server mirroring mode: asynchronous high performance or synchronous high safety.
 */
namespace Ralmeno.SPDRHA.SPDRHAUtility
{
    public enum SQLMirroringMode
    {
        AsynchronousHighPerformance = 0,
        SynchronousHighSafety = 1
    }
}

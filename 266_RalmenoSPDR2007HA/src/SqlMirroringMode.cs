/*
 * Names the two SQL mirroring modes, asynchronous high performance and synchronous high safety.
 */
namespace Ralmeno.SPDR2007HA
{
    public enum SQLMirroringMode
    {
        AsynchronousHighPerformance,
        SynchronousHighSafety
    }
}

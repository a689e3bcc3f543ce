/*
 * Kind of replicator process, numbered 0 to 4: listener, primary, secondary, offline, or unknown.
 */
namespace Ralmeno.Replicator2010
{
    public enum ProcessType
    {
        Listener = 0,
        Primary = 1,
        Secondary = 2,
        Offline = 3,
        Unknow = 4
    }
}

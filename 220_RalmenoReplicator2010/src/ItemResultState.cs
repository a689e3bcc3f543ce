/*
 * Outcome chosen for an item: not compared, not sent, deleted, or sent.
 */
namespace Ralmeno.Replicator2010
{
    public enum ItemResultState
    {
        NoCompare,
        NoSend,
        Delete,
        Send
    }
}

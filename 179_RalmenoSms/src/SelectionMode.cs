/*
 * Selection state of a node for backup, discovery and restore.
 */
namespace Ralmeno.Sms
{
    public enum SelectionMode
    {
        Unknown=-1,
        NotSelected=0,
        Selected=1,
        Self=2
    }
}

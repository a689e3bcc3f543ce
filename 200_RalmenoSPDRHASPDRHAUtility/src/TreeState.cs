/*
 * Whether a tree node may be selected: 0 means yes, 1 means no.
 */
namespace Ralmeno.SPDRHA.SPDRHAUtility
{
    public enum TreeState 
    {
        CanSelect = 0,
        CannotSelect = 1
    }
}

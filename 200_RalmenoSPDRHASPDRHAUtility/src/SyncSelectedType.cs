/*
 * How much of a sync set is selected: none, all or part.
 */
namespace Ralmeno.SPDRHA.SPDRHAUtility
{
    public enum SyncSelectedType
    {
        NotSelected = 0,
        SelectedAll = 1,
        PartSelected = 2
    }
}

namespace Ralmeno.Item.Backup
{
    /// <summary>
    /// How a node of an item backup's tree is selected: not at all, with all below it, itself only, or itself with its own items.
    /// </summary>
    public enum NodeCheckState
    {
        NoChecked = 0,
        All,
        Self,
        SelfAndOwnItems
    }
}

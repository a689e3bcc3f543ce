namespace Ralmeno.Item.Backup
{
    /// <summary>
    /// The kind of a node of an item backup's tree (the values the tree uses).
    /// </summary>
    public enum NodeType
    {
        Farm,
        Site,
        Web,
        List,
        DocList
    }
}

namespace Ralmeno.Item.Backup
{
    /// <summary>
    /// The kind of a content node; the node keeps one in a field, and none of its values is used.
    /// </summary>
    public enum AveObjectType
    {
    }
}

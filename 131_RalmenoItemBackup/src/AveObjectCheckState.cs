namespace Ralmeno.Item.Backup
{
    /// <summary>
    /// How a content node is selected; the node keeps one in a field, and none of its values is used.
    /// </summary>
    public enum AveObjectCheckState
    {
    }
}

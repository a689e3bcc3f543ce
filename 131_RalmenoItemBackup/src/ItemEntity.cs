namespace Ralmeno.Item.Backup
{
    /// <summary>
    /// One item an item backup reads; the reader keeps them in lists and calls none of its members.
    /// </summary>
    public class ItemEntity
    {
    }
}

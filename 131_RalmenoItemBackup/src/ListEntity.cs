namespace Ralmeno.Item.Backup
{
    /// <summary>
    /// One site, web, list or folder an item backup reads; the readers keep them in fields and call none of its members.
    /// </summary>
    public class ListEntity
    {
    }
}

namespace Ralmeno.Item.Backup
{
    /// <summary>
    /// A provider of the content an item backup writes; its implementers are called through no member of it.
    /// </summary>
    public interface IAveContentProvider
    {
    }
}

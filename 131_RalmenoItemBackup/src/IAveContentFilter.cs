namespace Ralmeno.Item.Backup
{
    /// <summary>
    /// A filter of the content an item backup reads; its implementers are called through no member of it.
    /// </summary>
    public interface IAveContentFilter
    {
    }
}

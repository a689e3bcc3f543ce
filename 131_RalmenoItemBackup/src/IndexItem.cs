namespace Ralmeno.Item.Backup
{
    /// <summary>
    /// One entry of an item backup's index; the readers keep them in fields and read only its kind.
    /// </summary>
    public class IndexItem
    {
        /// <summary>
        /// The entry's kind, a letter of the index line; the comparer orders children by their parent's kind.
        /// </summary>
        public char Type;
    }
}

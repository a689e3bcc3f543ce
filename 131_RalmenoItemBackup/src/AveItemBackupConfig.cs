namespace Ralmeno.Item.Backup
{
    /// <summary>
    /// The settings of an item backup; the backup classes keep them in a field; the tree's parse records its last node here.
    /// </summary>
    public class AveItemBackupConfig
    {
        /// <summary>
        /// The node the tree's parse read last.
        /// </summary>
        public static NodeItem siteBinNode;
    }
}

namespace Ralmeno.Item.Backup
{
    /// <summary>
    /// AllDocsType
    /// </summary>
    public class AllDocsType
    {
        /// <summary>
        /// File
        /// </summary>
        public const byte File = 0;

        /// <summary>
        /// Folder
        /// </summary>
        public const byte Folder = 1;

        /// <summary>
        /// Site
        /// </summary>
        public const byte Site = 2;

        /// <summary>
        /// Backward_Link
        /// </summary>
        public const byte Backward_Link = 0x80; ////Let other types not to overlap with Backward_Link
    }
}

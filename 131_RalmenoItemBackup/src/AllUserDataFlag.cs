namespace Ralmeno.Item.Backup
{
    /// <summary>
    /// AllUserDataFlag
    /// </summary>
    public class AllUserDataFlag
    {
        /// <summary>
        /// EnableVersion
        /// </summary>
        public const long EnableVersion = 128;

        /// <summary>
        /// DisableAttachment
        /// </summary>
        public const long DisableAttachment = 8;
    }
}

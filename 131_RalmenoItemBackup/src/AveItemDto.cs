namespace Ralmeno.Item.Backup
{
    using Ralmeno.Common;

    /// <summary>
    /// AveItemDto
    /// </summary>
    internal class AveItemDto
    {
        /// <summary>
        /// mListUrl
        /// </summary>
        private static string mListUrl;

        /// <summary>
        /// mEnableVersion
        /// </summary>
        private static bool mEnableVersion;

        /// <summary>
        /// mEnableAttachment
        /// </summary>
        private static bool mEnableAttachment;

        /// <summary>
        /// mParentItemSubId
        /// </summary>
        private int mParentItemSubId;

        /// <summary>
        /// mSkip
        /// </summary>
        private bool mSkip;

        /// <summary>
        /// mIsFolder
        /// </summary>
        private bool mIsFolder;

        /// <summary>
        /// mIsAttachment
        /// </summary>
        private bool mIsAttachment;

        /// <summary>
        /// mIsListFile
        /// </summary>
        private bool mIsListFile;
    }
}

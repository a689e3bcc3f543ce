/*
 * Holds four static length limits for paths, document names, item titles and folder names. Every
 * caller in the process shares them, and each is zero until something sets it.
 */
using Ralmeno.Common;
using Microsoft.SharePoint;


namespace RalmeNo.PFMigrator2010
{
    public class FolderPathTrimer
    {
        public static int mMaxPathLength;
        public static int mMaxDocNameLength;
        public static int mMaxItemTitleLength;
        public static int mMaxFolderNameLength;
    }
}

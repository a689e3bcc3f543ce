/*
 * Holds static, non-readonly length limits: 260 for paths, 255 for item titles, and 128 for
 * document and folder names.
 */
using Ralmeno.Common;
namespace RalmeNo.Migrator
{
    public class FolderPathTrimer
    {
        public static int mMaxPathLength = 260;
        public static int mMaxDocNameLength = 128;
        public static int mMaxItemTitleLength = 255;
        public static int mMaxFolderNameLength = 128;
    }
}

/*
 * Integer item type codes: 9 to 14 for unknown, document, version, item and attachment kinds, and
 * 101 to 103 and 109 for folder kinds.
 */
using Ralmeno.Common;

namespace Ralmeno.ExtArchiver2010.Backup
{
    [AveVersion("$Revision: 104697 $")]
    public class ItemType
    {
        public const int UNKNOW_TYPE = 9;
        public const int DOC_VERSION = 11;
        public const int DOCUMENT = 10;
        public const int ITEM_TYPE = 12;
        public const int ITEM_VERSION = 13;
        public const int ATTACHMENT = 14;
        public const int FOLDER_DOCLIB = 101;
        public const int FOLDER_LIST = 102;
        public const int FOLDER_SYSTEM = 109;
        public const int FOLDER_VERSION=103;
    }
}

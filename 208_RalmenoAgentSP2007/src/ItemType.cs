/*
 * Integer codes for kinds of backed-up item: small values for documents, list items, versions and
 * attachments, and values above 100 for folder kinds.
 */
using System;

namespace Ralmeno.AgentSP2007
{
    [Common.AveVersion("$Revision: 118449 $")]
    public class ItemType
    {
        public const Int32 UNKNOW_TYPE = 0;
        public const Int32 DOCUMENT = 1;
        public const Int32 ITEM_TYPE = 4;
        public const Int32 ITEM_VERSION = 5;
        public const Int32 ATTACHMENT = 6;
        public const Int32 FOLDER_DOCLIB = 101;
        public const Int32 FOLDER_LIST = 102;
        public const Int32 FOLDER_SYSTEM = 109;
        public const Int32 FOLDER_VERSION = 103;
    }
}

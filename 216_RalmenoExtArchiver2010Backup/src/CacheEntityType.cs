/*
 * Bit flag sets for cache records: CacheObjectType gives each object kind its own bit, and
 * CacheEventType gives item events low bits and general events high bits, with combined values
 * that join both. Values are combined with OR and tested with AND.
 */
using Ralmeno.Common;

namespace Ralmeno.ExtArchiver2010.Backup
{
    [AveVersion("$Revision: 104697 $")]
    public class CacheObjectType
    {
        /// <summary>
        /// Each value is a distinct power of two, from 1 (ListItem) to 4096 (View, 1 &lt;&lt; 12),
        /// so several kinds fit in one int without clashing.
        /// </summary>
        public const int ListItem = 1;
        public const int List = 1 << 1;
        public const int Web = 1 << 2;
        public const int Site = 1 << 3;
        public const int File = 1 << 4;
        public const int Folder = 1 << 5;
        public const int Alert = 1 << 6;
        public const int User = 1 << 7;
        public const int Group = 1 << 8;
        public const int ContentType = 1 << 9;
        public const int Field = 1 << 10;
        public const int SecurityPolicy = 1 << 11;
        public const int View = 1 << 12;
    }

    [AveVersion("$Revision: 104697 $")]
    public class CacheEventType
    {
        /// <summary>
        /// List item events take bits 0 to 8, values 1 to 256.
        /// </summary>
        public const int ListItemAdded = 1;
        public const int ListItemModified = 1 << 1;
        public const int ListItemDeleted = 1 << 2;
        public const int ListItemRestoredFromBackup = 1 << 3;
        public const int DiscussionListItemAdded = 1 << 4;
        public const int DiscussionListItemModified = 1 << 5;
        public const int DiscussionListItemDeleted = 1 << 6;
        public const int DiscussionListItemClosed = 1 << 7;
        public const int DiscussionListItemActivated = 1 << 8;

        public const int Added = 1 << 12;  //新增数据
        /// <summary>
        /// Added_1 and AveAdded are the same number, 4096 | 1 = 4097, carrying both the general and
        /// the list-item added bit.
        /// </summary>
        public const int Added_1 = CacheEventType.Added | CacheEventType.ListItemAdded;
        public const int AveAdded = CacheEventType.Added | CacheEventType.ListItemAdded;

        public const int Modified = 1 << 13;  //数据修改
        /// <summary>
        /// Both equal 8192 | 2 = 8194.
        /// </summary>
        public const int Modified_2 = CacheEventType.Modified | CacheEventType.ListItemModified;
        public const int AveModified = CacheEventType.Modified | CacheEventType.ListItemModified;

        public const int Deleted = 1 << 14;   //数据删除
        /// <summary>
        /// Both equal 16384 | 4 = 16388; testing a value with AND against this mask is true if
        /// either delete bit is set.
        /// </summary>
        public const int Deleted_4 = CacheEventType.Deleted | CacheEventType.ListItemDeleted;
        public const int AveDeleted = CacheEventType.Deleted | CacheEventType.ListItemDeleted;

        public const int Renamed = 1 << 15;   //数据重命名标记
        /// <summary>
        /// Unlike the three above, this is the general bit alone, 32768, with no list-item bit.
        /// </summary>
        public const int AveRenamed = CacheEventType.Renamed;

        public const int MovedInto = 1 << 16;
        public const int Restored = 1 << 17;
        /// <summary>
        /// 131072 | 8 | 1 = 131081; because it includes ListItemAdded, a value of Restored_9 also
        /// passes an AND test against AveAdded.
        /// </summary>
        public const int Restored_9 = CacheEventType.Restored | CacheEventType.ListItemRestoredFromBackup | CacheEventType.ListItemAdded;
        public const int PermissionLevelAdded = 1 << 18;
        public const int RoleAssignmentAdded = 1 << 19;

        /// <summary>
        /// Bits 20 to 27 continue the sequence; the highest, Navigation at 1 &lt;&lt; 27, still
        /// fits in a positive int.
        /// </summary>
        public const int ModifiedBySystem = 1 << 20;
        public const int MemberAdded = 1 << 21;
        public const int MemberDeleted = 1 << 22;
        public const int PermissionLevelDeleted = 1 << 23;
        public const int PermissionLevelUpdated = 1 << 24;

        public const int RoleAssignmentDeleted = 1 << 25;
        public const int MovedAway = 1 << 26;
        public const int Navigation = 1 << 27;
    }
}

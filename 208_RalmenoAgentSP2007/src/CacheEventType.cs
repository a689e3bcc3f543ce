/*
 * Bit-flag constants for change events and for the kinds of object they concern. Base values are
 * single bits, while the suffixed and Ave values OR a general event bit with its list-item bit, so
 * one mask matches either form.
 */
using System;
using System.Collections.Generic;

namespace Ralmeno.AgentSP2007
{
    [Common.AveVersion("$Revision: 118449 $")]
    public class CacheEventType
    {
        public const Int32 ListItemAdded = 1;
        public const Int32 ListItemModified = 2;
        public const Int32 ListItemDeleted = 4;
        public const Int32 ListItemRestoredFromBackup = 8;
        public const Int32 DiscussionListItemAdded = 16;
        public const Int32 DiscussionListItemModified = 32;
        public const Int32 DiscussionListItemDeleted = 64;
        public const Int32 DiscussionListItemClosed = 128;
        public const Int32 DiscussionListItemActivated = 256;
        public const Int32 Added = 4096;
        /// <summary>
        /// 4097 is Added (4096) OR ListItemAdded (1).
        /// </summary>
        public const Int32 Added_1 = 4097;
        public const Int32 Modified = 8192;
        /// <summary>
        /// 8194 is Modified (8192) OR ListItemModified (2).
        /// </summary>
        public const Int32 Modified_2 = 8194;
        public const Int32 Deleted = 16384;
        /// <summary>
        /// 16388 is Deleted (16384) OR ListItemDeleted (4); ItemEntity.IsDeleted uses this value as
        /// its mask.
        /// </summary>
        public const Int32 Deleted_4 = 16388;
        public const Int32 Renamed = 32768;
        public const Int32 MovedInto = 0x10000;
        public const Int32 Restored = 0x20000;
        /// <summary>
        /// 0x20009 is Restored (0x20000) OR ListItemRestoredFromBackup (8) OR ListItemAdded (1).
        /// </summary>
        public const Int32 Restored_9 = 0x20009;
        public const Int32 PermissionLevelAdded = 0x40000;
        public const Int32 RoleAssignmentAdded = 0x80000;
        public const Int32 ModifiedBySystem = 0x100000;
        public const Int32 MemberAdded = 0x200000;
        public const Int32 MemberDeleted = 0x400000;
        public const Int32 PermissionLevelDeleted = 0x800000;
        public const Int32 PermissionLevelUpdated = 0x1000000;
        public const Int32 RoleAssignmentDeleted = 0x2000000;
        public const Int32 MovedAway = 0x4000000;
        public const Int32 Navigation = 0x8000000;

        // Add for merge event.
        public const Int32 AveAdded = 1 | 4096; // Added | ListItemAdded;
        public const Int32 AveModified = 2 | 8192; // Modified | ListItemModified;
        public const Int32 AveDeleted = 4 | 16384; // Deleted | ListItemDeleted;
        public const Int32 AveRenamed = 32768;  // Renamed.
    }

    [Common.AveVersion("$Revision: 118449 $")]
    public class CacheObjectType
    {
        /// <summary>
        /// Object kinds are also single bits, from 0x1 up to 0x1000, so several kinds fit together
        /// in one Int32.
        /// </summary>
        public const Int32 ListItem = 0x1;
        public const Int32 List = 0x2;
        public const Int32 Web = 0x4;
        public const Int32 Site = 0x8;
        public const Int32 File = 0x10;
        public const Int32 Folder = 0x20;
        public const Int32 Alert = 0x40;
        public const Int32 User = 0x80;
        public const Int32 Group = 0x100;
        public const Int32 ContentType = 0x200;
        public const Int32 Field = 0x400;
        public const Int32 SecurityPolicy = 0x800;
        public const Int32 View = 0x1000;
    }
}

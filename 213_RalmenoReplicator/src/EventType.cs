/*
 * Event kinds as bit values. List-item and discussion events use the low bits, and change, move,
 * restore, membership, permission, role and navigation events each use a higher single bit.
 */
namespace Ralmeno.Replicator
{
    public enum EventType
    {
        Added = 0x1000, 
        /// <summary>
        /// 0x1001 is Added (0x1000) OR ListItemAdded (1). Deleted_4 and Modified_2 combine the same
        /// way, and Restored_9 is 0x20000 + 8 + 1, which is Restored with
        /// ListItemRestoredFromBackup and ListItemAdded.
        /// </summary>
        Added_1 = 0x1001, 
        Deleted = 0x4000, 
        Deleted_4 = 0x4004, 
        DiscussionListItemActivated = 0x100, 
        DiscussionListItemAdded = 0x10, 
        DiscussionListItemClosed = 0x80, 
        DiscussionListItemDeleted = 0x40, 
        DiscussionListItemModified = 0x20, 
        ListItemAdded = 1, 
        ListItemDeleted = 4, 
        ListItemModified = 2, 
        ListItemRestoredFromBackup = 8, 
        MemberAdded = 0x200000, 
        MemberDeleted = 0x400000, 
        MovedAway = 0x4000000, 
        MovedInto = 0x10000, 
        Modified = 0x2000, 
        Modified_2 = 0x2002, 
        ModifiedBySystem = 0x100000, 
        Navigation = 0x8000000, 
        PermissionLevelAdded = 0x40000, 
        PermissionLevelDeleted = 0x800000, 
        PermissionLevelUpdated = 0x1000000, 
        Renamed = 0x8000, 
        Restored = 0x20000, 
        Restored_9 = 0x20009, 
        RoleAssignmentAdded = 0x80000, 
        RoleAssignmentDeleted = 0x2000000
    }
}

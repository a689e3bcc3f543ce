/*
 * Names three migration scopes, numbered 0 to 2 in declared order.
 */
using Ralmeno.Common;
namespace RalmeNo.PFMigrator2010 {
    [AveVersionAttribute("$Revision: 111826 $")]
    public enum MigrateType {
        MigrateAllDirectSubItem,
        MigrateAll,
        MigrateSomeDirectSubItem
    }
}

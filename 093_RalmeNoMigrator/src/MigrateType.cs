using Ralmeno.Common;

namespace RalmeNo.Migrator
{
    [AveVersionAttribute("$Revision: 111829 $")]
    public enum MigrateType
    {
        /// <summary>
        /// 0 - Migrate direct sub items of the public folder
        /// </summary>
        MigrateAllDirectSubItem = 0,
        /// <summary>
        /// 1 - Migrate all items of the public folder
        /// </summary>
        MigrateAll = 1,
        /// <summary>
        /// 2 - Migrate the public folder
        /// </summary>
        MigrateSomeDirectSubItem = 2
    }
}

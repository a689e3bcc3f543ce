/*
 * Two levels, folder and item, with underlying values 0 and 1.
 */
namespace RalmeNo.PFMigrator2010
{
    public enum ReplaceLevel
    {
        folder,
        item
    }
}

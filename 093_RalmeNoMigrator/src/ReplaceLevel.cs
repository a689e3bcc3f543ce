/*
 * Distinguishes folder-level (0) from item-level (1) replacement.
 */
namespace RalmeNo.Migrator
{
    public enum ReplaceLevel
    {
        folder = 0,
        item = 1
    }
}

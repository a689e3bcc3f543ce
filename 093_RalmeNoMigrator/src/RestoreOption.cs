/*
 * Chooses between overwriting (0) and not overwriting (1) on restore.
 */
namespace RalmeNo.Migrator
{
    public enum RestoreOption
    {
        OverWrite = 0,
        NotOverWrite = 1
    }
}

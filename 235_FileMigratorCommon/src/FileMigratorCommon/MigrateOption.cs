/*
 * Implicit numbering: NoOverWrite 0, OverWriter 1, Append 2, NewVersion 3.
 */
namespace FileMigratorCommon
{
    public enum MigrateOption {NoOverWrite =0, OverWriter, Append, NewVersion };
}

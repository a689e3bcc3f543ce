/*
 * How existing targets are handled; the implicit values run from 0 through 3.
 */
namespace DocAveFileMigratorCommon
{
    public enum MigrateOption
    {
        NoOverWrite,
        OverWriter,
        Append,
        NewVersion,
    }   
}

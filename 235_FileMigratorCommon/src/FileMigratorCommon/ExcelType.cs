/*
 * Explicit values 1 and 2; the default, 0, matches neither.
 */
namespace FileMigratorCommon
{
    public enum ExcelType
    {
        Windows2008 = 1,
        Nomal = 2
    }

}

/*
 * Kinds of Excel input; ExcelUtility picks its header table by this value.
 */
namespace DocAveFileMigratorCommon
{
    public enum ExcelType
    {
        Windows2008 = 1,
        Nomal = 2,
    }
}

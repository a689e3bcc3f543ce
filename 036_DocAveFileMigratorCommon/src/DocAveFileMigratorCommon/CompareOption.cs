/*
 * Comparison operators, numbered 0 to 5 from equal through notequal.
 */
namespace DocAveFileMigratorCommon
{
    public enum CompareOption
    {
        equal = 0,
        bigthan = 1,
        smallthan = 2,
        bigequal = 3,
        samllequal = 4,
        notequal = 5,
    }
}

/*
 * Restore conflict choice; OverWrite is 0, so unset fields default to it.
 */
namespace RalmeNo.Migrator
{
    /// <summary>
    /// 文件还原时候，如果存在相同DocumentName的Content情况下的操作选项
    /// </summary>
    public enum RestoreOption
    {
        OverWrite,
        NotOverWrite
    }
}

namespace RalmeNo.Migrator
{
    /// <summary>
    /// 替换级别
    /// </summary>
    public enum ReplaceLevel
    {
        /// <summary>
        /// The explicit values 0 and 1 keep integer conversions stable, so do not renumber them.
        /// </summary>
        folder = 0,
        item = 1
    }
}

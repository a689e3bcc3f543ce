namespace RalmeNo.Migrator
{
    /// <summary>
    /// 上传文件类型
    /// </summary>
    /// <remarks>
    /// Upload type
    /// </remarks>
	public enum UploadType
	{
        /// <summary>
        /// 跳过
        /// </summary>
        /// <remarks>
        /// Skip
        /// </remarks>
		Skip = 0,
        /// <summary>
        /// 覆盖
        /// </summary>
        /// <remarks>
        /// Overwrite
        /// </remarks>
		OverWrite = 1,
        /// <summary>
        /// 重命名
        /// </summary>
        /// <remarks>
        /// Rename
        /// </remarks>
		Rename = 2
	}

    /// <summary>
    /// 迁移类型
    /// </summary>
    /// <remarks>
    /// Migration Type
    /// </remarks>
	[Ralmeno.Common.AveVersionAttribute("$Revision: 111829 $")]
	public enum MigrateType
    {
        /// <summary>
        /// 迁移下级节点的所有文档
        /// </summary>
        /// <remarks>
        /// Migrate all direct sub item
        /// </remarks>
        MigrateAllDirectSubItem = 0,        
        /// <summary>
        /// 迁移所有文档(文件夹内的)
        /// </summary>
        /// <remarks>
        /// Migrate all
        /// </remarks>
        MigrateAll = 1,
        /// <summary>
        /// 迁移下级若干节点
        /// </summary>
        /// <remarks>
        /// Migrate some direct sub item
        /// </remarks>
        MigrateSomeDirectSubItem = 2        
    }
}

namespace RalmeNo.Migrator
{
    /// <summary>
    /// 属性
    /// </summary>
    /// <remarks>
    /// Property
    /// </remarks>
	[Ralmeno.Common.AveVersionAttribute("$Revision: 107023 $")]
	public struct Property
	{
        /// <summary>
        /// 名称
        /// </summary>
        /// <remarks>
        /// Name
        /// </remarks>
		public string Name;

        /// <summary>
        /// 类型
        /// </summary>
        /// <remarks>
        /// Type
        /// </remarks>
		public string Type;

        /// <summary>
        /// 值
        /// </summary>
        /// <remarks>
        /// Value
        /// </remarks>
		public string Value;
	}
}

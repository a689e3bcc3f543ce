using Ralmeno.Common;

namespace RalmeNo.Migrator
{
    /// <summary>
    /// 邮件附件
    /// </summary>
	[AveVersion("$Revision: 111829 $")]
	public class ItemAttachment
	{
        /// <summary>
        /// 附件是否隐藏
        /// </summary>
		public bool isHidden;

        /// <summary>
        /// 附件类型
        /// </summary>
		public ulong attachmentType;

        /// <summary>
        /// 附件名
        /// </summary>
		public string name;

        /// <summary>
        /// 附件Url
        /// </summary>
		public string url;

        /// <summary>
        /// 附件Permanenturl
        /// </summary>
		public string permanenturl;
	}
}

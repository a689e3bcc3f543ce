using System;

namespace Ralmeno.AgentSP2007
{
    /// <summary>用来保存每一条数据的相应属性</summary>
    internal class ArchiveItemData
    {
        /// <summary>
        /// time of modified
        /// </summary>
        /// <remarks>
        /// If the object is a folder and isn't empty, its time will be the time of items under it
        /// </remarks>
        public long Time;

        /// <summary>
        /// level of this ArchiveItemData
        /// </summary>
        public int Level;

        /// <summary>
        /// name of the object
        /// </summary>
        public string Name;

        /// <summary>
        /// GUID of the object
        /// </summary>
        public Guid Id;

        /// <summary>
        /// object type ArchiveItemTypeEnum
        /// </summary>
        public ArchiveItemTypeEnum Type;

        /// <summary>
        /// 判断此对象文件是否需要全备份
        /// </summary>
        public bool IsSelectAll;

        /// <summary>
        /// ArchiveReader fills Time from the file but never sets ModifyTime or isArchiveLevel. Both
        /// keep their defaults unless other code sets them.
        /// </summary>
        public DateTime ModifyTime;

        public bool isArchiveLevel = false;

        // 判断此List是否需要备份它上面的文件
        public bool NeedProcessItemUnderFolder;

    }
}

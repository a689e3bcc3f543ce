/*
 * Serializable byte-level settings. ByteLevelConfig holds a batch list limit and one
 * ByteLevelConfigItem. That item carries a minimum file size and a storage time, each with its own
 * int unit field, plus a base-file path and network account.
 */
using System;

namespace Ralmeno.Replicator
{
    [Serializable ]
    public class ByteLevelConfigItem
    {
        //最小文件大小
        public int MiniFileSize;
        //最小文件的单位
        public int MiniFileUnit;

        //保存时间，
        public int StorageTime;
        //保存时间的单位
        public int StorageTimeUnit;

        /// <summary>
        /// 密码
        /// </summary>
        public string BaseFileNetworkPassword;

        /// <summary>
        /// base file用户
        /// </summary>
        public string BaseFileNetworkUser;

        /// <summary>
        /// base文件路径
        /// </summary>
        public string BaseFilePath;
    }

    [Serializable()]
    public class ByteLevelConfig
    {
        public int MaxBatProcessList;

        public ByteLevelConfigItem ByteLevelConfigItem;
    }
}

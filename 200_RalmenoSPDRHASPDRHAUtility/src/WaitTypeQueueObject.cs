using System;

namespace Ralmeno.SPDRHA.SPDRHAUtility
{
    /// <summary>
    /// 处理 waittypequeue中的对象的类。
    /// </summary>
    class WaitTypeQueueObject
    {

        public String SessionId;

        /// <summary>
        /// WaitTypeQueue中存储的对应的ID列表。
        /// </summary>
        public string[] WaitNames;

        /// <summary>
        /// Holds DateTime.MinValue until it is first set.
        /// </summary>
        public DateTime LastKeepAliveTimeStamp;
    }
}

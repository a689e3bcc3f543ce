namespace Ralmeno.WebService
{
    /// <summary>
    /// 通过Web Service传输数据流
    /// </summary>
    public interface ISenderStream
    {
        /// <summary>
        /// 传送数据流之前必须先调用Open方法
        /// </summary>
        /// <param name="sessionId">一个唯一的会话ID，用于标识唯一的一个数据流</param>
        bool Open(string sessionId);

        /// <summary>
        /// 传送缓存的内容
        /// </summary>
        /// <param name="buf">内容</param>
        /// <param name="offset">缓存的起始位置（默认是0）</param>
        /// <param name="length">内容的长度</param>
        void WriteData(byte[] buf, int offset, int length);

        /// <summary>
        /// 传送整个缓存的内容
        /// </summary>
        /// <param name="buf">内容</param>
        void WriteData(byte[] buf);

        /// <summary>
        /// 关闭数据流
        /// </summary>
        bool Close();

        /// <summary>
        /// 设置超时，单位是秒
        /// </summary>
        /// <param name="seconds">超时的时间，单位是秒，如果为0则表示永不超时</param>
        void SetTimeout(long seconds);
    }
}

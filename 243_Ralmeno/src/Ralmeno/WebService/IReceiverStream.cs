namespace Ralmeno.WebService
{
    /// <summary>
    /// 通过Web Service接收数据流
    /// </summary>
    public interface IReceiverStream
    {
        /// <summary>
        /// 接收数据流之前必须先调用Open方法
        /// </summary>
        /// <param name="sessionId">一个唯一的会话ID，用于标识唯一的一个数据流</param>
        bool Open(string sessionId);

        /// <summary>
        /// 读取数据流中的字节
        /// </summary>
        /// <param name="buffer">接收数据的缓存</param>
        /// <param name="offset">接收数据的缓存的起始位置（默认是0）</param>
        /// <param name="len">接收数据的最大的长度</param>
        /// <returns>实际接收到的字节的长度</returns>
        int ReadBytes(byte[] buffer, int offset, int len);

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

namespace Ralmeno.WebService
{
    /// <summary>
    /// RalmeNo DocAve Web Service的配置
    /// </summary>
    public class DocAveServiceConstant
    {
        /// <summary>
        /// 服务端最多允许缓存大小为
        /// </summary>
        public const int MaxAllowServerCachedBufferCount = 32;
    }
}

namespace Ralmeno.Common
{
    /// <summary>
    /// One best bet of a keyword; all fields stay null until assigned.
    /// </summary>
    public class AveBestBet
    {
        /// <summary>
        /// 对Best Bet 的描述
        /// </summary>
        public string Description;
        /// <summary>
        /// Best Bet 的名字
        /// </summary>
        public string Title ;
        /// <summary>
        /// Best Bet 所指的URL
        /// </summary>
        public string AbsoluteUri;
    }
}
